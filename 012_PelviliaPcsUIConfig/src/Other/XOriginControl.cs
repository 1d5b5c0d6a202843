/*
 * Edits the print X origin in the current length unit and keeps it in GlobalConfigDLL. The box
 * starts from the stored millimetre value. Each change is converted back to millimetres and
 * stored, unless origin plus X offset falls short of the acceleration distance; in that case the
 * box is raised to that minimum. After loading, printer messages drive the box: printer status
 * toggles whether it can be edited, and a media start position in pixels is converted to
 * millimetres and queued into the box, which stores it through the same ValueChanged path. A
 * shared instance is available through Instance.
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
    /// 打印原点控制
    /// </summary>
    public class XOriginControl : System.Windows.Forms.UserControl
    {       
        /// <summary>
        /// Created on first read of Instance; the constructor is public, so separately constructed
        /// instances can exist alongside it.
        /// </summary>
        private static XOriginControl _instance = null;

        public static XOriginControl Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new XOriginControl();
                }

                return _instance;
            }
        }

        #region init, GUI

        /// <summary>
        /// Initialize builds the layout, so both child controls exist once the constructor returns.
        /// </summary>
        public XOriginControl()
        {
           InitializeComponent();
           Initialize();
        }

        #region log

        private ILog _log;
        /// <summary>
        /// Created on first use and reused, named after the declaring type XOriginControl.
        /// </summary>
        private ILog log
        {
            get
            {
                if(null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
				    _log = LogManager.GetLogger(moduleName);
                }

                return _log;
            }
        }

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Applies the global font and turns off automatic scaling, replacing the Font mode set
            // by InitializeComponent.
            Font = GlobalOption.Instance.Font;
            AutoScaleMode = AutoScaleMode.None;
            
            // Messages are subscribed to only in Load and removed on Disposed, so updates reach
            // the control only between the two.
            Load += new EventHandler(XOriginControl_Load);
            Disposed += new EventHandler(XOriginControl_Disposed);

            Initialize_Layout();
        }

        void XOriginControl_Disposed(object sender, EventArgs e)
        {
            // Works with a new delegate instance because delegates wrapping the same method on the
            // same instance compare equal.
            MsgProcessor.Instance.Event_Message -= new CM_Callback(Instance_Event_Message);
        }

        void XOriginControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += new CM_Callback(Instance_Event_Message);
            // The initial enabled state comes from the status read here. Later states come from
            // PrinterStatus messages.
            Update_XOriginEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
        }

        #region Event Handler
        
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    // The buffer is copied into an SPrinterStatusData structure; only its
                    // printerStatus field is used further on.
                    SPrinterStatusData sPrinterStatusData = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));

                    PrinterStatusChanged(ref sPrinterStatusData);

                    break;
                case EMessageIdType.MediaStartPos:

                    // Only a four-byte, non-null buffer is read, matching the single Int32 read
                    // below; anything else is ignored.
                    if ((messageBufferLen == 4) && (messageBuffer != IntPtr.Zero))
                    {
                        int xOrigin_pixel = System.Runtime.InteropServices.Marshal.ReadInt32(messageBuffer); // 返回的是int32类型
                        // The property setter converts pixels to millimetres and queues the value
                        // into the box.
                        XOrigin_pixel = xOrigin_pixel;
                    }

                    break;
            }


            // Every message returns 0, and Instance_Event_Message answers true regardless.
            return 0;
        }

        /// <summary>
        /// 打印机状态改变
        /// </summary>
        /// <param name="detailInfo"></param>
        /// <returns></returns>
        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            // Turns the status change into a queued enable update.
            Update_XOriginEnable_UIThread(detailInfo.printerStatus);

            return 0;
        }

        private void Update_XOriginEnable_UIThread(EPrinterStatus ps)
        {
            MethodInvoker method = delegate
            {
                this.Update_XOriginEnable(ps);
            };

            this.BeginInvoke_Custom(method);
        }

        /// <summary>
        /// 更新X原点可用状态
        /// </summary>
        /// <param name="ps"></param>
        private void Update_XOriginEnable(EPrinterStatus ps)
        {
            // Editing is blocked while the status is ExtInput, Printing or Completion, and allowed
            // for any other status value.
            bool enable = false;

            switch (ps)
            {
                case EPrinterStatus.ExtInput:
                case EPrinterStatus.Printing:
                case EPrinterStatus.Completion:
                    enable = false;
                    break;

                default:
                    enable = true;
                    break;
            }

            XOrigin_Control.Enabled = enable;
        }

        #endregion
        
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            // Two columns: the label and the box share one row, both right-aligned and allowed to
            // grab extra width.
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(XOrigin_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(XOrigin_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        #endregion

        #region 接口

        /// <summary>
        /// 设置X原点(单位:毫米)
        /// </summary>
        public float XOrigin_mm
        {
            set
            {
                // Assigns Value directly on the UI thread. This raises ValueChanged when the value
                // differs, so the new origin passes through the acceleration check and is stored.
                // The converted value must lie within 0 to 99999, or the assignment throws
                // ArgumentOutOfRangeException.
                MethodInvoker method = delegate
                {
                    XOrigin_Control.Value = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value);
                };

                this.BeginInvoke_Custom(method);
            }
        }

        /// <summary>
        /// 设置X原点(单位:像素, XPrintResolution)
        /// </summary>
        public int XOrigin_pixel
        {
            set
            {
                // Treats the maximum X resolution as dots per inch, as the 25.4 factor implies:
                // 1440 pixels at 720 give 2 inches, which is 2 × 25.4 = 50.8 mm.
                int xPrinterResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                
                // Casting to float before dividing keeps the fraction that an integer division
                // would drop.
                float xOrigin = (float)value / xPrinterResolution * 25.4f;

                XOrigin_mm = xOrigin;
            }
        }
        #endregion

        #region UI

        #region Create

        private Label _xOrigin_Label;
        /// <summary>
        /// X原点 标签
        /// </summary>
        private Label XOrigin_Label
        {
            get
            {
                if (null == _xOrigin_Label)
                {                    
                    _xOrigin_Label = new Label();

                    // X原点
                    System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                    stringList.Add("X");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IdConifg_XOrigin));

                    // The text joins "X" with the localized origin string and passes it through
                    // LengthUnitHelper.AddCurrentUniAbbreviation, because the box shows values in
                    // the current unit.
                    _xOrigin_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(stringList));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xOrigin_Label);

                    _xOrigin_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }


                return _xOrigin_Label;
            }
        }

        private NumericUpDown _xOrigin_Control;
        private NumericUpDown XOrigin_Control
        {
            get
            {
                if (_xOrigin_Control == null)
                {
                    _xOrigin_Control = new NumericUpDown();
                    // Range 0 to 99999 with two decimals, expressed in the current length unit
                    // rather than in millimetres.
                    _xOrigin_Control.Minimum = 0;
                    _xOrigin_Control.Maximum = 99999;
                    _xOrigin_Control.DecimalPlaces = 2;
                    _xOrigin_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xOrigin_Control);
                    // The stored millimetre value is converted and set before the handler is
                    // attached, so building the box does not write it back.
                    float valueMM = GlobalConfigDLL.XOrigin_mm_Get();
                    _xOrigin_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(valueMM));
                    _xOrigin_Control.ValueChanged += new EventHandler(xOriginControl_ValueChanged);
                }
                
                return _xOrigin_Control;
            }
        }

        private void xOriginControl_ValueChanged(object sender, EventArgs e)
        {
            // The box holds the current unit; the value is converted back to millimetres before it
            // is compared and stored.
            float xOrigin = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)(sender as NumericUpDown).Value);
            float acceMM = Command_CommonDLL.AccelerateDistance_mm_Get();

            // Example: with an acceleration distance of 30 mm and an X offset of 10 mm, an entry
            // of 5 mm gives 15 < 30, so the box is set to 20 mm and nothing is stored. A value of
            // 20 mm then gives exactly 30 and passes.
            if (xOrigin + GlobalConfigDLL.XOffset_mm_Get() < acceMM)
            {
                xOrigin = acceMM - GlobalConfigDLL.XOffset_mm_Get();

                var xOrigin_Control = LengthUnitHelper.Millimeter_2_CurrentUnitValue(xOrigin);

                // If this set raises ValueChanged, the handler runs again with the raised value,
                // which then passes the check and is stored.
                XOrigin_Control.NumericUpDown_SetValue((decimal)xOrigin_Control);

                return;
            }

            // Reached only when origin plus offset is at least the acceleration distance.
            GlobalConfigDLL.XOrigin_mm_Set(xOrigin); 
        }

        #endregion

        #endregion

        #region Component

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// base.Dispose raises Disposed, whose handler removes the message subscription made in
        /// Load.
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
