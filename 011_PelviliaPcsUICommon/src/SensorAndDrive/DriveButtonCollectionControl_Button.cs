/*
 * Builds a "Drive" group box with one button per drive index from
 * GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get, placed in a four-column grid. Pressing
 * a button sends Command_CommonDLL.ControlBottomDevice_Single for the index stored in its Tag.
 * Releasing any button sends ControlBottomDevice_Release_All, so one release stops every drive,
 * not only the one pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 手动操作底部驱动模块的显示
    /// </summary>
    public partial class DriveButtonCollectionControl_Button : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public DriveButtonCollectionControl_Button()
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
            // groupbox
            GroupBox groupBox = new GroupBox();
            groupBox.Text = "Drive";
            groupBox.Font = GlobalOption.Instance.Font;

            GridLayout groupBoxLayout = new GridLayout(groupBox, 4);
            groupBoxLayout.SetSpacing(4, 4);
            groupBoxLayout.SetMargins(8, 8, 8, 8);

            int[] DriveParamIndexList = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get();
            // A null list leaves the group box empty.
            if (DriveParamIndexList != null)
            {
                foreach (int DriveParamIndex in DriveParamIndexList)
                {
                    Button button = new Button();
                    button.MouseUp += button_MouseUp;
                    button.MouseDown += button_MouseDown;
                    // The index is stored in Tag as an int, which the (int) cast in
                    // button_MouseDown relies on.
                    button.Tag = DriveParamIndex;
                    button.Text = GlobalConfigDLL.DeviceDriveParam_DriveIndex_2_DisplayName(DriveParamIndex);
                    GlobalOption.Instance.SetFont_AdjustControlSize (button);
                    new GridData(button, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true).Layout = groupBoxLayout;
                }
            }

            // The size is taken from the grid after all buttons are added, and the group box then
            // fills this control.
            groupBox.Size = groupBoxLayout.PreferredContainerSize;
            groupBox.Dock = DockStyle.Fill;

            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        private void button_MouseDown(Object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            // Senders that are not a Button are ignored, so the cast of Tag only runs on the
            // buttons built above.
            if (button == null)
            {
                return;
            }
            int temp = (int)button.Tag;
            Command_CommonDLL.ControlBottomDevice_Single(temp, 1000u, IntPtr.Zero);

        }

        private void button_MouseUp(Object sender, MouseEventArgs e)
        {
            if(!(sender is Button))
            {
                return;
            }
            // Release_All takes no index, so MouseUp does not read the Tag.
            Command_CommonDLL.ControlBottomDevice_Release_All(1000u, IntPtr.Zero);
        }
        #endregion
    }
}
