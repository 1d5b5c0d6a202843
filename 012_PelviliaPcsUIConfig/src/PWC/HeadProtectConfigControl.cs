/*
 * Shows the head-protection setting for the PWC controller as a checkbox above a
 * HeadProtectConfigControl_Spit panel, and disables the whole control unless the printer reports
 * Ready. On Load it subscribes to MsgProcessor messages and seeds its state from
 * PrinterStatusDLL.PrinterStatus_Get. PrinterStatus messages are copied into an
 * SPrinterStatusData, stored in PrinterStatusType, and followed by a queued
 * UpdateUI_PrinterStatusChanged. The checkbox writes headMoisturizingWhenIdle back through
 * GlobalConfigDLL and, when that write succeeds, enables the spit panel only while the flag is
 * off. The subscription is removed again when the control is disposed.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC
{
    public partial class HeadProtectConfigControl : UserControl
    {
        #region 静态变量定义

        #endregion

        #region 成员变量定义

        /// <summary>
        /// Stays null until the log property is first read.
        /// </summary>
        ILog _log = null;

        #endregion

        #region 属性字段定义

        /// <summary>
        /// Holds the last status received. It is written on whichever thread delivers the status
        /// and read later, when the queued UI update runs.
        /// </summary>
        Pelvilia.Pcs.DataType.DLLWrap.EPrinterStatus _printerStatusType;

        #endregion

        #region 构造函数

        public HeadProtectConfigControl()
        {
            InitializeComponent();

            // Initialize builds the layout, which reads HeadProtect_CheckBox and
            // HeadProtectConfigControl_Spit. So both children, and their GlobalConfigDLL reads,
            // are created inside the constructor.
            this.Initialize();
        }

        #endregion

        #region 私有属性

        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is this property's getter, so DeclaringType is this
                    // class and the logger is named after its full type name.
                    string msg = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(msg);
                }
                return _log;
            }
        }

        #endregion

        #region 初始化

        private void Initialize()
        {
            #region 控件属性
            this.Font = Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.Font;

            #endregion

            #region 事件

            this.Load += new EventHandler(HeadProtectConfigControl_Load);
            this.Disposed += new EventHandler(HeadProtectConfigControl_Disposed);
            #endregion

            #region 初始化布局

            this.Initialize_Layout();
            #endregion

            #region 处理
            #endregion

        }



        void HeadProtectConfigControl_Disposed(object sender, EventArgs e)
        {
            // Undoes the Load subscription so the MsgProcessor singleton stops calling into this
            // control after disposal.
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }

        void HeadProtectConfigControl_Load(object sender, EventArgs e)
        {
            // Subscribing at Load rather than in the constructor means no status message is
            // handled before the control is loaded.
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;

            // Seeds the control with the current status so the enabled state is right before any
            // message arrives.
            PrinterStatusChanged(Pelvilia.Pcs.DataType.DLLWrap.PrinterStatusDLL.PrinterStatus_Get());
        }

        /// <summary>
        /// Returns true for every message id, whether or not MessageProc handled it.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, DataType.DLLWrap.EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }

        #endregion

        #region 业务逻辑函数

        int MessageProc(DataType.DLLWrap.EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Any other message id is ignored and still yields ERROR_SUCCESS.
            if (messageId == DataType.DLLWrap.EMessageIdType.PrinterStatus)
            {
                // Copies the native buffer into a managed struct, so nothing here holds on to
                // messageBuffer after the call returns.
                DataType.DLLWrap.SPrinterStatusData detailInfo = (DataType.DLLWrap.SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(DataType.DLLWrap.SPrinterStatusData));

                PrinterStatusChanged(ref detailInfo);
            }

            return DataType.DLLWrap.ErrorCode.ERROR_SUCCESS;
        }

        #endregion

        #region 属性方法

        public DataType.DLLWrap.EPrinterStatus PrinterStatusType
        {
            get
            {
                return _printerStatusType;
            }
            set
            {
                _printerStatusType = value;
            }
        }

        #endregion

        #region 业务逻辑函数

        /// <summary>
        /// Both overloads do the same work. This one takes the status from a message struct; the
        /// other takes a plain value, as returned by PrinterStatus_Get at Load.
        /// </summary>
        int PrinterStatusChanged(ref DataType.DLLWrap.SPrinterStatusData detailInfo)
        {
            PrinterStatusType = detailInfo.printerStatus;

            // The Enabled change is handed to BeginInvoke_Custom on this control rather than made
            // directly, because this method can run on the thread that delivered the message.
            MethodInvoker action_UpdateUI = () =>
            {
                UpdateUI_PrinterStatusChanged();
            };

            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, action_UpdateUI);

            return Pelvilia.Pcs.DataType.DLLWrap.ErrorCode.ERROR_SUCCESS;
        }

        int PrinterStatusChanged(DataType.DLLWrap.EPrinterStatus printerStatus)
        {
            PrinterStatusType = printerStatus;

            MethodInvoker action_UpdateUI = () =>
            {
                UpdateUI_PrinterStatusChanged();
            };

            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, action_UpdateUI);

            return Pelvilia.Pcs.DataType.DLLWrap.ErrorCode.ERROR_SUCCESS;
        }

        /// <summary>
        /// 更新界面状态（根据状态是否允许操作）
        /// </summary>
        void UpdateUI_PrinterStatusChanged()
        {
            // Only Ready allows operation. Any other status disables the whole panel, children
            // included.
            if (PrinterStatusType == DataType.DLLWrap.EPrinterStatus.Ready)
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }
        }

        #endregion

        #region 布局
        /// <summary>
        /// 初始化控件布局
        /// </summary>
        void Initialize_Layout()
        {
            // The grid has two columns, and both children below pass 2, 1 after their alignment
            // flags. The checkbox and the spit panel therefore stack as two full-width rows.
            Pelvilia.Common.UI.Layout.GridLayout layout_Container = new Pelvilia.Common.UI.Layout.GridLayout(this, 2);
            layout_Container.SetSpacing(4, 4);

            new Pelvilia.Common.UI.Layout.GridData(HeadProtect_CheckBox, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout_Container;
            new Pelvilia.Common.UI.Layout.GridData(HeadProtectConfigControl_Spit, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout_Container;

            // Must follow the GridData registrations, since the preferred size is computed from
            // the children added above.
            this.Size = layout_Container.PreferredContainerSize;
        }
        #endregion

        #region 

        /// <summary>
        /// Created on first read. Its Enabled starts as the inverse of the stored
        /// headMoisturizingWhenIdle; for example, a stored true gives a disabled panel.
        /// </summary>
        HeadProtectConfigControl_Spit _headProtectConfigControl_Spit = null;
        public HeadProtectConfigControl_Spit HeadProtectConfigControl_Spit
        {
            get
            {
                if (_headProtectConfigControl_Spit == null)
                {
                    _headProtectConfigControl_Spit = new HeadProtectConfigControl_Spit();

                    Pelvilia.Pcs.DataType.DLLWrap.SHeadProtectParam config = DataType.DLLWrap.GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get();

                    this._headProtectConfigControl_Spit.Enabled = !config.headMoisturizingWhenIdle;
                }

                return _headProtectConfigControl_Spit;
            }
        }

        /// <summary>
        /// Created on first read. Its text is two string resources joined by StringConnect, and its
        /// check state comes from the stored config.
        /// </summary>
        CheckBox _headProtect_CheckBox = null;
        public CheckBox HeadProtect_CheckBox
        {
            get
            {
                if (_headProtect_CheckBox == null)
                {
                    _headProtect_CheckBox = new CheckBox();

                    List<string> values_Connect_Text = new List<string>();
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.jingtousumu));
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.kongxianshishumu));
                    _headProtect_CheckBox.Text = LanguageResource.StringConnect(values_Connect_Text);

                    Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_headProtect_CheckBox); 
                    DataType.DLLWrap.SHeadProtectParam config = DataType.DLLWrap.GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get();
                    _headProtect_CheckBox.Checked = config.headMoisturizingWhenIdle;
                    // Attached only after Checked is set from the config, so loading the stored
                    // value does not trigger a config write.
                    _headProtect_CheckBox.CheckedChanged += new EventHandler(_headProtect_CheckBox_CheckedChanged);
                }

                return _headProtect_CheckBox;
            }
        }

        void _headProtect_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the whole struct first, so only headMoisturizingWhenIdle changes and every
            // other field is written back as stored.
            DataType.DLLWrap.SHeadProtectParam config = DataType.DLLWrap.GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get();
            config.headMoisturizingWhenIdle = HeadProtect_CheckBox.Checked;
            // When the set call returns false, the spit panel's Enabled is left as it was, even
            // though the checkbox has already changed.
            if (DataType.DLLWrap.GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Set(ref config, true))
            {
                this.HeadProtectConfigControl_Spit.Enabled = !config.headMoisturizingWhenIdle;
            }
        }

        #endregion
    }
}
