/*
 * Builds a color sorting panel: a group box with a localized title holds one
 * SingleColorChannelControl for each color code that GlobalConfigDLL.Pattern_RipColorInfoList_Get
 * returns, stacked in a single grid column. The constructor runs InitializeComponent first, so the
 * AutoScaleMode, font and size set afterwards by Initialize and its layout step replace the
 * designer values.
 */
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class ColorChannelConfigControl : UserControl
    {
        ILog _log;
        System.ComponentModel.IContainer components;

        public ColorChannelConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Creates the logger on first use, named after the type that declares this getter, which
        /// is this class.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string log_Name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(log_Name);
                }

                return _log;
            }
        }

        void Initialize()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Font = GlobalOption.Instance.Font;
            group.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ColorSort);

            GridLayout gridLayout = new GridLayout(group, 1);
            gridLayout.SetSpacing(4, 4);

            foreach (EColorCode colorCode in GlobalConfigDLL.Pattern_RipColorInfoList_Get())
            {
                // The GridData is not kept anywhere, so assigning its Layout is what puts the
                // control into the grid.
                new GridData(new SingleColorChannelControl(colorCode), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
                    .Layout = gridLayout;
            }

            group.ClientSize = gridLayout.PreferredContainerSize;

            // The control takes the group's outer size before the group is docked, so filling it
            // keeps the size computed from the grid.
            Size = group.Size;

            group.Dock = DockStyle.Fill;
            Controls.Add(group);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ColorChannelConfigControl";
            Size = new System.Drawing.Size(69, 63);
            ResumeLayout(false);
        }
    }
}
