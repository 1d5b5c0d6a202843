/*
 * Builds a fixed-size dialog that holds one MacConfigControl and is titled with the localized
 * board and config strings. The constructor runs the designer setup first and then Initialize,
 * which sets the title, font and window style and lays out the control last. The form's size comes
 * from that layout, so the layout step has to stay at the end.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Common;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class NetworkConfigForm : Form
    {
        private MacConfigControl _boardMacConfigControl;

        private IContainer components;

        /// <summary>
        /// InitializeComponent must run before Initialize, because Initialize overwrites the
        /// AutoScaleMode and Text that the designer code sets.
        /// </summary>
        public NetworkConfigForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            List<string> strL = new List<string>();
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Board));
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            this.Text = LanguageResource.StringConnect(strL);
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // A one-column grid centres the single child. The form then takes the grid's preferred
            // size, which suits the fixed border and disabled maximize box.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(this.BoardMacConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// The control is created on first access and reused after that. Initialize_Layout makes
        /// that first access, so callers after construction get the same instance that sits on the
        /// form.
        /// </summary>
        public MacConfigControl BoardMacConfigControl
        {
            get
            {
                if (this._boardMacConfigControl == null)
                {
                    this._boardMacConfigControl = new MacConfigControl();
                }
                return this._boardMacConfigControl;
            }
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal. Child controls such as the
        /// MAC control are released by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "NetworkConfigForm";
        }
    }
}
