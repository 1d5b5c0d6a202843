/*
 * Shows and edits the stored Y origin for the next print, and locks it while a print runs or is
 * paused. Load subscribes to MsgProcessor messages and applies the current printer status. Each
 * PrinterStatus message then enables or disables the box through BeginInvoke_Custom, and Disposed
 * removes the subscription. The box shows the current length unit while the configuration stores
 * millimetres, so values are converted in both directions. Changes made by the user or through
 * YOrigin_mm are written back by the ValueChanged handler.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// Y原点控制: the Y origin of the next print (OriginParam_Y.yOrigin_mm), sibling of
    /// XOriginControl. The toolbar's "set as origin (Y)" writes the current Y position here.
    /// </summary>
    public class YOriginControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The shared instance is created on first read of Instance; the constructor is public too,
        /// so an instance made with new is a different control from this one.
        /// </summary>
        private static YOriginControl _instance = null;

        public static YOriginControl Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new YOriginControl();
                }
                return _instance;
            }
        }

        #region init, GUI

        public YOriginControl()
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
            AutoScaleMode = AutoScaleMode.None;

            // Subscribed on Load and dropped on Disposed, as XOriginControl does.
            Load += new EventHandler(YOriginControl_Load);
            Disposed += new EventHandler(YOriginControl_Disposed);

            Initialize_Layout();
        }

        void YOriginControl_Disposed(object sender, EventArgs e)
        {
            // A new delegate removes the one added on Load, because delegates compare equal by
            // target and method.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        void YOriginControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
            // The current status is read here, so the box starts in the right state before any
            // status message arrives.
            Update_YOriginEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
        }

        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageId == EMessageIdType.PrinterStatus)
            {
                // The buffer is copied into a managed SPrinterStatusData. Other message ids are
                // ignored, and the method returns true for every id.
                SPrinterStatusData sPrinterStatusData = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                Update_YOriginEnable_UIThread(sPrinterStatusData.printerStatus);
            }
            return true;
        }

        private void Update_YOriginEnable_UIThread(EPrinterStatus ps)
        {
            // The delegate captures ps, so each posted update applies the status it was called
            // with.
            MethodInvoker method = delegate
            {
                // Locked while a print runs, like the X origin.
                YOrigin_Control.Enabled = (ps != EPrinterStatus.Printing && ps != EPrinterStatus.Printing_Pause);
            };
            this.BeginInvoke_Custom(method);
        }

        private void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(YOrigin_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(YOrigin_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        #endregion

        #region 接口

        /// <summary>
        /// 设置Y原点(单位:毫米). Setting the box stores the value through its ValueChanged.
        /// </summary>
        public float YOrigin_mm
        {
            set
            {
                MethodInvoker method = delegate
                {
                    // The NumericUpDown Value setter throws when the converted value falls outside
                    // 0 to 99999. It raises ValueChanged, and so stores the value, only when the
                    // new value differs from the current one.
                    YOrigin_Control.Value = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value);
                };
                this.BeginInvoke_Custom(method);
            }
        }

        #endregion

        #region UI

        private Label _yOrigin_Label;
        private Label YOrigin_Label
        {
            get
            {
                if (null == _yOrigin_Label)
                {
                    _yOrigin_Label = new Label();

                    System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                    stringList.Add("Y");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin));

                    // The label joins "Y" and the localized word for origin, then appends the
                    // current unit's abbreviation, matching the unit the box shows.
                    _yOrigin_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(stringList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_yOrigin_Label);
                    _yOrigin_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }
                return _yOrigin_Label;
            }
        }

        private NumericUpDown _yOrigin_Control;
        private NumericUpDown YOrigin_Control
        {
            get
            {
                if (_yOrigin_Control == null)
                {
                    _yOrigin_Control = new NumericUpDown();
                    _yOrigin_Control.Minimum = 0;
                    // The range applies to the value in the current unit, not in millimetres, and
                    // negative origins cannot be entered.
                    _yOrigin_Control.Maximum = 99999;
                    // Two decimal places let fractional lengths be entered.
                    _yOrigin_Control.DecimalPlaces = 2;
                    _yOrigin_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_yOrigin_Control);
                    // Loaded before ValueChanged is attached, so building the box stores nothing.
                    float valueMM = GlobalConfigDLL.OriginParam_Y_Get().yOrigin_mm;
                    _yOrigin_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(valueMM));
                    _yOrigin_Control.ValueChanged += new EventHandler(yOriginControl_ValueChanged);
                }
                return _yOrigin_Control;
            }
        }

        private void yOriginControl_ValueChanged(object sender, EventArgs e)
        {
            // This is a read-modify-write: the whole Y origin block is read again, so only
            // yOrigin_mm changes.
            SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get();
            // The box value is in the current unit; it is narrowed to float and converted back to
            // millimetres before storing.
            param.yOrigin_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)(sender as NumericUpDown).Value);
            if (!GlobalConfigDLL.OriginParam_Y_Set(ref param))
            {
                // A failed write is only logged, and the box keeps the new value.
                log.Error("GlobalConfigDLL.OriginParam_Y_Set(...) failure.");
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
