/*
 * Hosts one FWUpdateControl in a fixed-border dialog with no minimize or maximize box, titled by
 * joining two localized strings. The client area takes the control's preferred size, and closing
 * first calls the control's Abort, so a running update is either confirmed and stopped or the
 * close is cancelled.
 */
using log4net;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Pelvilia.Pcs.UI.Common.FWUpdate
{
    public partial class FWUpdateForm : Form
    {
        public FWUpdateForm()
        {
            InitializeComponent();

            Initialize();
        }

        void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;

            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            List<string> text = new List<string>();
            text.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_UPGRADE_FIRMWARE));
            text.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_SOFTWARE_UPGRADE));
            this.Text = LanguageResource.StringConnect(text);
            this.StartPosition = FormStartPosition.CenterParent;

            this.FormClosing += new FormClosingEventHandler(FWUpdateForm_FormClosing);

            Initialize_Layout();
        }

        void FWUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //取消当前升级操作
            if (!this.FWUpdateControl.Abort())
            {
                // Abort returns false only when the user answers No, so the update keeps running
                // and the form stays open.
                e.Cancel = true;
            }
        }

        void Initialize_Layout()
        {
            this.ClientSize = this.FWUpdateControl.Size;//this.FW_UpdateControl的大小已经适应了当前计算机的分辨率和缩放设置
            //Fill模式,名称容器填充
            this.FWUpdateControl.Dock = DockStyle.Fill;
            // ClientSize was already set from the control, so docking with Fill keeps the control
            // at that size.
            this.Controls.Add(this.FWUpdateControl);
        }

        FWUpdateControl _fwUpdateControl = null;
        public FWUpdateControl FWUpdateControl
        {
            get
            {
                if (_fwUpdateControl == null)
                {
                    _fwUpdateControl = new FWUpdateControl();
                }
                return _fwUpdateControl;
            }
        }
    }
}
