/*
 * Holds the purge setting for one ink colour, which is the drive-parameter device that controls
 * that colour. On construction it reads the colour's stored device index and display name from
 * GlobalConfigDLL. It exposes a name label and a drop-down of device indexes, both built lazily on
 * first read, which a container places in its own layout. Choosing a device caches the new index
 * and writes it back at once through PurgeInk_PurgeInfo_Update.
 */
using log4net;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// PurgeInk设置控件
    /// </summary>
    public class PurgeInkConfigControl_Single : UserControl
    {
        private  ILog _log = null;
        private Label _colorCode_Label = null;
        private ComboBoxEx _controlDeviceIndex_Control = null;
        private EColorCode _colorCode;
        private String _displayName;
        /// <summary>
        /// Stays -1 until Initialize loads the stored index for the colour.
        /// </summary>
        private int _controlDeviceIndex = -1;
        private IContainer components = null;

        public PurgeInkConfigControl_Single(EColorCode colorCode)
        {
            this.InitializeComponent();
            // ColorCode must be set before Initialize, because both DLL lookups there are keyed by
            // it.
            ColorCode = colorCode;
            this.Initialize();
        }

        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    String className = (MethodBase.GetCurrentMethod().DeclaringType.ToString());
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;

            // Both values are read before any child control exists, so the label and combo box
            // built later start from them.
            ControlDeviceIndex = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get(ColorCode);
            this.DisplayName = GlobalConfigDLL.PurgeInk_DisplayName_Get(ColorCode);
            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
        }


        public Label ColorCode_Label
        {
            get
            {
                // Built once on first read and then reused, so a container reading this property
                // twice gets the same label.
                if (null == _colorCode_Label)
                {
                    _colorCode_Label = new Label();
                    // With a null or empty display name the label falls back to the EColorCode
                    // member name.
                    if (String.IsNullOrEmpty(DisplayName))
                    {
                        _colorCode_Label.Text = ColorCode.ToString();
                    }
                    else
                    {
                        _colorCode_Label.Text = DisplayName;
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorCode_Label);
                }
                return _colorCode_Label;
            }
        }

        public ComboBoxEx ControlDeviceIndex_Control
        {
            get
            {
                if (null == _controlDeviceIndex_Control)
                {
                    _controlDeviceIndex_Control = new ComboBoxEx();
                    _controlDeviceIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Each drive index becomes an item pairing the index with its display name. A
                    // null or empty list leaves the drop-down with no items, so no entry can be
                    // selected.
                    int[] driveIndexList = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get();
                    if (null != driveIndexList && 0 < driveIndexList.Length)
                    {
                        foreach (int driveIndex in driveIndexList)
                        {
                            _controlDeviceIndex_Control.Items.Add(new Value_vs_DisplayName(driveIndex, GlobalConfigDLL.DeviceDriveParam_DriveIndex_2_DisplayName(driveIndex)));
                        }
                    }
                    // The combo box finds this entry through the items' equality. A fresh pair
                    // with a null name therefore matches a listed entry only if
                    // Value_vs_DisplayName compares by value; if nothing matches, no entry is
                    // selected.
                    _controlDeviceIndex_Control.SelectedItem = new Value_vs_DisplayName(ControlDeviceIndex, null);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_controlDeviceIndex_Control);

                    // The handler is attached after the initial selection, so showing the stored
                    // value does not cause a write back to the DLL.
                    _controlDeviceIndex_Control.SelectedIndexChanged += _controlDeviceIndex_Control_SelectedIndexChanged;
                }
                return _controlDeviceIndex_Control;
            }
        }

        /// <summary>
        /// Runs on each selection change. It reads the chosen item's index, caches it in
        /// ControlDeviceIndex, and immediately sends the colour and the new device index to the
        /// purge info update.
        /// </summary>
        private void _controlDeviceIndex_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlDeviceIndex = (int)(((ControlDeviceIndex_Control).SelectedItem as Value_vs_DisplayName).Value);
            GlobalConfigDLL.PurgeInk_PurgeInfo_Update(ColorCode, ControlDeviceIndex);
        }

        public EColorCode ColorCode
        {
            get
            {
                return _colorCode;
            }
            set
            {
                this._colorCode = value;
            }
        }

        public String DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                this._displayName = value;
            }
        }
        public int ControlDeviceIndex
        {
            get
            {
                return _controlDeviceIndex;
            }
            set
            {
                this._controlDeviceIndex = value;
            }
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }


}
