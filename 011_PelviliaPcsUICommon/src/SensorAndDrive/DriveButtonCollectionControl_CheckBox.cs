/*
 * Builds a group box with one check box per configured drive index, laid out with the column count
 * from GlobalConfigDLL.DeviceDriveParam_ControlColumnCount_Get. Each box keeps its drive index in
 * Tag and is held in CheckBox_List. A change in any box recomputes one bit mask from all checked
 * boxes and sends it with Command_CommonDLL.ControlBottomDevice_Multiple, so the device receives
 * the whole selection every time. Disposal detaches the handlers and sends
 * ControlBottomDevice_Release_All.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 手动操作底部驱动模块的显示
    /// </summary>
    public partial class DriveButtonCollectionControl_CheckBox : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public DriveButtonCollectionControl_CheckBox()
        {
            InitializeComponent();

            this.Initialize();
        }
        #endregion

        #region private member
        /// <summary>
        /// log4net日志
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is the property getter, so its declaring type is this
                    // class and the logger is named after it.
                    String thisClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(thisClassName);
                }
                return _log;
            }
        }
        private ILog _log;
        #endregion

        #region private function
        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // This replaces the Font scaling mode set in InitializeComponent before the font and
            // sizes are applied.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            this.Load += DriveButtonCollectionControl_Load;
            this.Disposed += DriveButtonCollectionControl_Disposed;

            this.Initialize_Layout();
        }

        void DriveButtonCollectionControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= this.DriveButtonCollectionControl_Load;
            this.Disposed -= this.DriveButtonCollectionControl_Disposed;
            // Releasing all drives here means that drives still checked when the control is
            // disposed get a release command.
            this.ControlBottomDevice_ReleaseAll();
        }

        private void DriveButtonCollectionControl_Load(object sender, EventArgs e)
        {
        }

        private string GroupBox_Name_Get()
        {
            // The three localized strings are joined by LanguageResource.StringConnect in the
            // order 点动, 操作, Area.
            return LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.点动), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.操作), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Area) });
        }
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            // groupbox
            GroupBox groupBox = new GroupBox();
            groupBox.Text = this.GroupBox_Name_Get();
            groupBox.Font = GlobalOption.Instance.Font;

            GridLayout groupBoxLayout = new GridLayout(groupBox, GlobalConfigDLL.DeviceDriveParam_ControlColumnCount_Get());
            groupBoxLayout.SetSpacing(4, 4);
            groupBoxLayout.SetMargins(8, 8, 8, 8);

            int[] DriveParamIndexList = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get();
            // With a null or empty list, no boxes are made and the group box stays empty.
            if (DriveParamIndexList != null && DriveParamIndexList.Length != 0)
            {
                foreach (int DriveParamIndex in DriveParamIndexList)
                {
                    CheckBox checkBox = new CheckBox();
                    // Each box is added to CheckBox_List in config order before it is wired, and
                    // button_CheckedChanged reads this list.
                    this.CheckBox_List.Add(checkBox);
                    checkBox.Text = GlobalConfigDLL.DeviceDriveParam_DriveIndex_2_DisplayName(DriveParamIndex);
                    checkBox.Tag = DriveParamIndex;
                    // Checked is set to false before CheckedChanged is attached, so building the
                    // boxes sends no command.
                    checkBox.Checked = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(checkBox);
                    checkBox.CheckedChanged += button_CheckedChanged;
                    new GridData(checkBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true).Layout = groupBoxLayout;
                }
            }

            groupBox.Size = groupBoxLayout.PreferredContainerSize;
            groupBox.Dock = DockStyle.Fill;

            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        private void button_CheckedChanged(object sender, EventArgs e)
        {
            // 所有选中的底部驱动模块
            uint Value = 0;
            // Value is rebuilt from zero over every box rather than toggling one bit, so it always
            // matches the visible checks. With two boxes checked it is the OR of their two values,
            // and with none checked it stays 0.
            foreach (var item in this.CheckBox_List)
            {
                if (item.Checked == true)
                {
                    Value = Value | Command_CommonDLL.ControlBottomDevice_Index_2_Value((int)item.Tag);
                }
            }
            // The mask is sent on every change, including unchecking the last box, which sends 0.
            Command_CommonDLL.ControlBottomDevice_Multiple(Value, 1000u, IntPtr.Zero);
        }

        public List<CheckBox> CheckBox_List
        {
            get
            {
                if (_checkBox_List == null)
                {
                    // The list starts empty and is filled only by Initialize_Layout.
                    _checkBox_List = new List<CheckBox>();
                }
                return _checkBox_List;
            }
        }
        private List<CheckBox> _checkBox_List;

        private void ControlBottomDevice_ReleaseAll()
        {
            Command_CommonDLL.ControlBottomDevice_Release_All(1000u, IntPtr.Zero);
        }
        #endregion
    }
}
