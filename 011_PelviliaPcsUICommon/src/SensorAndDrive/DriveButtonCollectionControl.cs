/*
 * Hosts one of two manual drive panels, chosen once at construction by
 * GlobalConfigDLL.DeviceDriveParam_DisplayAsCheckBox_Get. A true flag gives the check-box panel
 * and a false flag gives the press-and-hold button panel. The chosen panel sits alone in a
 * one-column grid with zero margins and spacing, and this control takes the grid's preferred size.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 手动操作底部驱动模块的显示
    /// </summary>
    public partial class DriveButtonCollectionControl : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public DriveButtonCollectionControl()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;


            this.Initialize_Layout();
        }
        #endregion

        #region private function
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 1);
            layout.SetMargins(0, 0, 0, 0);
            layout.SetSpacing(0, 0);

            UserControl interface_choose = null;
            // The flag is read only here, so a later change to the config needs a new instance to
            // switch panels.
            if (GlobalConfigDLL.DeviceDriveParam_DisplayAsCheckBox_Get())
            {
                interface_choose = new DriveButtonCollectionControl_CheckBox();
            }
            else
            {
                interface_choose = new DriveButtonCollectionControl_Button();
            }
            new GridData(interface_choose).Layout = layout;
            this.Size = layout.PreferredContainerSize;
        }
        #endregion


    }
}
