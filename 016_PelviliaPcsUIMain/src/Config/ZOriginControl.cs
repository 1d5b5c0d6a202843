/*
 * Shows and edits the stored Z origin in motor pulses, and locks it while a print runs or is
 * paused. Load subscribes to MsgProcessor messages and applies the current printer status. Each
 * PrinterStatus message then updates the box's Enabled state through BeginInvoke_Custom, and
 * Disposed removes the subscription. No unit conversion is needed, because the box holds the pulse
 * count itself. Its ValueChanged handler writes that count straight to the Z axis configuration,
 * whether the user typed it or ZOrigin_pulse set it.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// Z原点控制: the Z origin in raw motor pulses (ZAxisParam_OriginPos_pulse), sibling of
    /// XOriginControl. The toolbar's "set as origin (Z)" writes the current Z position here.
    /// </summary>
    public class ZOriginControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The shared instance is created on first read of Instance; a control made with the public
        /// constructor is a separate one.
        /// </summary>
        private static ZOriginControl _instance = null;

        public static ZOriginControl Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new ZOriginControl();
                }
                return _instance;
            }
        }

        #region init, GUI

        public ZOriginControl()
        {
            InitializeComponent();
            Initialize();
        }

        private ILog _log;
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(moduleName);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            // AutoScaleMode None replaces the Font mode that InitializeComponent set, so the size
            // from the grid layout is kept.
            AutoScaleMode = AutoScaleMode.None;

            // Subscribed on Load and dropped on Disposed, as XOriginControl does.
            Load += new EventHandler(ZOriginControl_Load);
            Disposed += new EventHandler(ZOriginControl_Disposed);

            Initialize_Layout();
        }

        void ZOriginControl_Disposed(object sender, EventArgs e)
        {
            // A new delegate removes the one added on Load, because delegates compare equal by
            // target and method.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        void ZOriginControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
            // Reading the status now sets the lock before any status message arrives.
            Update_ZOriginEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
        }

        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageId == EMessageIdType.PrinterStatus)
            {
                // Only PrinterStatus messages are read, by copying the buffer into a managed
                // struct; the method returns true for every id.
                SPrinterStatusData sPrinterStatusData = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                Update_ZOriginEnable_UIThread(sPrinterStatusData.printerStatus);
            }
            return true;
        }

        private void Update_ZOriginEnable_UIThread(EPrinterStatus ps)
        {
            // The delegate captures ps, so each posted update applies the status it was called
            // with.
            MethodInvoker method = delegate
            {
                // Locked while a print runs, like the X origin.
                ZOrigin_Control.Enabled = (ps != EPrinterStatus.Printing && ps != EPrinterStatus.Printing_Pause);
            };
            this.BeginInvoke_Custom(method);
        }

        private void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(ZOrigin_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(ZOrigin_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        #endregion

        #region 接口

        /// <summary>
        /// 设置Z原点(单位:脉冲). Setting the box stores the value through its ValueChanged.
        /// </summary>
        public int ZOrigin_pulse
        {
            set
            {
                MethodInvoker method = delegate
                {
                    // Any int fits the box's range, so this never throws. ValueChanged, and so the
                    // store, fires only when the value differs from the one shown.
                    ZOrigin_Control.Value = value;
                };
                this.BeginInvoke_Custom(method);
            }
        }

        #endregion

        #region UI

        private Label _zOrigin_Label;
        private Label ZOrigin_Label
        {
            get
            {
                if (null == _zOrigin_Label)
                {
                    _zOrigin_Label = new Label();

                    System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                    stringList.Add("Z");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin));

                    // No unit abbreviation is added, since the value is a pulse count; the suffix
                    // "(pulse)" is fixed text.
                    _zOrigin_Label.Text = LanguageResource.StringConnect(stringList) + "(pulse)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_zOrigin_Label);
                    _zOrigin_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }
                return _zOrigin_Label;
            }
        }

        private NumericUpDown _zOrigin_Control;
        private NumericUpDown ZOrigin_Control
        {
            get
            {
                if (_zOrigin_Control == null)
                {
                    _zOrigin_Control = new NumericUpDown();
                    // The range is the full int range, so the (int) cast in the handler cannot
                    // overflow.
                    _zOrigin_Control.Minimum = int.MinValue;
                    _zOrigin_Control.Maximum = int.MaxValue;
                    // DecimalPlaces stays at its default of 0, so the box shows whole pulses.
                    _zOrigin_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_zOrigin_Control);
                    // Loaded before ValueChanged is attached, so building the box stores nothing.
                    _zOrigin_Control.NumericUpDown_SetValue(GlobalConfigDLL.ZAxisParam_OriginPos_pulse_Get());
                    _zOrigin_Control.ValueChanged += new EventHandler(zOriginControl_ValueChanged);
                }
                return _zOrigin_Control;
            }
        }

        private void zOriginControl_ValueChanged(object sender, EventArgs e)
        {
            // The pulse count is written directly; unlike the Y origin, there is no parameter
            // block to read first. A failed write is only logged.
            if (!GlobalConfigDLL.ZAxisParam_OriginPos_pulse_Set((int)(sender as NumericUpDown).Value))
            {
                log.Error("GlobalConfigDLL.ZAxisParam_OriginPos_pulse_Set(...) failure.");
            }
        }

        #endregion

        #region Component

        private System.ComponentModel.IContainer components = null;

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
