/*
 * Shows and edits two head-protection settings read from the printer, the ink tray protect
 * position and the X origin, inside one titled group box. On Load the values are read from the
 * device and the control starts listening to printer messages. A first-ready printer status
 * re-reads them through a queued UI call, and disposal stops the listening. Each edit writes the
 * new value to the device and, only if the write succeeds, restarts head protection. A refresh
 * detaches the ValueChanged handlers while it fills the boxes, so values read from the device are
 * not written straight back.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;


namespace Pelvilia.Pcs.UI.Config.PWC
{
    public class HeadProtect_InitParamControl : System.Windows.Forms.UserControl
    {

        #region Var
        private ILog _log;
        private System.ComponentModel.IContainer components;
        #endregion



        #region Initialize
        /// <summary>
        /// InitializeComponent must run first: it creates the components container that Dispose
        /// releases and sets font auto-scaling before Initialize applies the global font and builds
        /// the layout.
        /// </summary>
        public HeadProtect_InitParamControl()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Created on first use; the logger is named after the declaring type.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    var sn = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(sn);
                }
                return _log;
            }
        }

        /// <summary>
        /// Load and Disposed are wired here, so reading the device and subscribing to printer
        /// messages wait until the control is first loaded rather than happening at construction.
        /// </summary>
        void Initialize()
        {
            Font = GlobalOption.Instance.Font;




            this.Load += HeadProtectConfigControl_Load;


            this.Disposed += HeadProtectConfigControl_Disposed;


            Initialize_Layout();
        }



        /// <summary>
        /// Undoes the message subscription made in Load; without it the global message processor
        /// would keep calling into this disposed control.
        /// </summary>
        void HeadProtectConfigControl_Disposed(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;

            Load -= HeadProtectConfigControl_Load;


            this.Disposed -= HeadProtectConfigControl_Disposed;
        }

        /// <summary>
        /// Fills the boxes from the device first, then subscribes so that later first-ready printer
        /// statuses trigger a refresh.
        /// </summary>
        void HeadProtectConfigControl_Load(object sender, EventArgs e)
        {
            UpdateHeadProtectParam();

            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }
        #endregion







        #region 消息处理函数
        /// <summary>
        /// Returns true for every message after handing it to MessageProc.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        /// <summary>
        /// Only PrinterStatus is acted on: when isFirstReady is set, the values are reloaded. Every
        /// other message id is ignored, and 0 is returned in all cases.
        /// </summary>
        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:

                    // messageBuffer must point at a block laid out as SPrinterStatusData;
                    // PtrToStructure reads it into a managed struct.
                    SPrinterStatusData pSPrinterStatusData = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                    if (pSPrinterStatusData.isFirstReady == true)
                    {
                        UpdateHeadProtectParam_UIThread();
                    }
                    break;




                default:
                    break;
            }
            return 0;
        }



        /// <summary>
        /// The refresh touches controls, so it is queued through BeginInvoke_Custom as a
        /// MethodInvoker instead of running directly inside the message callback.
        /// </summary>
        void UpdateHeadProtectParam_UIThread()
        {
            MethodInvoker mi = delegate ()
            {
                UpdateHeadProtectParam();
            };
            StaticHelper.BeginInvoke_Custom(this, mi);
        }
        #endregion



        #region 更新参数
        /// <summary>
        /// Each value is read separately; when a read returns false, that box keeps its current
        /// value. The ink tray box is filled even when CreateMainGroupBox left its row out.
        /// </summary>
        void UpdateHeadProtectParam()
        {
            //墨盒
            uint dwPos = 0;
            if (Command_EpsonDLL.InkTrayProtectPosition_Get(ref dwPos, 1000u, IntPtr.Zero))
            {
                // Detaching the handler stops NumericUpDown_SetValue from firing
                // _inkTray_Control_ValueChanged, which would write the same value back and restart
                // head protection.
                InkTray_Control.ValueChanged -= _inkTray_Control_ValueChanged;
                StaticHelper.NumericUpDown_SetValue(InkTray_Control, dwPos);
                InkTray_Control.ValueChanged += _inkTray_Control_ValueChanged;
            }

            //X原点
            int x = 0;
            if (Command_EpsonDLL.XOriginPosition_Get(ref x, 1000u, IntPtr.Zero))
            {
                XOrigin_Control.ValueChanged -= _xOrigin_Control_ValueChanged;
                // Converts device dots to millimetres, taking the maximum X resolution as dots per
                // inch and 25.4 mm per inch, then to the user's length unit; e.g. x = 1440 at 720
                // gives 2 inches, 50.8 mm.
                var millX = (float)x / GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f;
                StaticHelper.NumericUpDown_SetValue(XOrigin_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(millX));
                XOrigin_Control.ValueChanged += _xOrigin_Control_ValueChanged;
            }
        }
        #endregion



        #region 布局
        /// <summary>
        /// A single column holds just the group box, and the control takes the layout's preferred
        /// size so the box fits.
        /// </summary>
        void Initialize_Layout()
        {
            var gl = new GridLayout(this, 1);

            new GridData(CreateMainGroupBox(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };




            this.Size = gl.PreferredContainerSize;
        }

        /// <summary>
        /// Two columns pair each label with its box, one setting per row, in the order the GridData
        /// objects are created.
        /// </summary>
        GroupBox CreateMainGroupBox()
        {
            var gb = new GroupBox();

            {
                var ls = new List<String>();
                ls.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_122));
                ls.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_194));
                gb.Text = LanguageResource.StringConnect(ls);
                gb.Font = GlobalOption.Instance.Font;
            }




            var gl = new GridLayout(gb, 2);
            gl.SetSpacing(4, 4);
            gl.SetMargins(8, 8, 8, 8);


            // The ink tray row appears only when the head protect parameters report a head
            // moisturizing device; the X origin row is always shown.
            if (GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
            {
                //墨盒
                new GridData(InkTray_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };
                new GridData(InkTray_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };
            }


            //X原点
            new GridData(XOrigin_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };
            new GridData(XOrigin_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };


            // Sized after all rows are added, so the box fits however many rows it got.
            gb.ClientSize = gl.PreferredContainerSize;
            return gb;
        }


        //墨盒
        public System.Windows.Forms.Label InkTray_Label
        {
            get
            {
                if (_inkTray_Label == null)
                {
                    _inkTray_Label = new Label();

                    {
                        var ls = new List<String>();
                        ls.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_130));
                        ls.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_111));
                        _inkTray_Label.Text = LanguageResource.StringConnect(ls);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTray_Label);
                }
                return _inkTray_Label;
            }
        } System.Windows.Forms.Label _inkTray_Label;
        /// <summary>
        /// Created on first access with range 0 to 100000 and whole numbers only, because
        /// DecimalPlaces keeps its default of 0. The handler attached here makes each later change
        /// write to the device.
        /// </summary>
        public System.Windows.Forms.NumericUpDown InkTray_Control
        {
            get
            {
                if (_inkTray_Control == null)
                {
                    _inkTray_Control = new NumericUpDown();
                    _inkTray_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    _inkTray_Control.Minimum = 0;
                    _inkTray_Control.Maximum = 100000;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTray_Control);

                    _inkTray_Control.ValueChanged += this._inkTray_Control_ValueChanged;
                }
                return _inkTray_Control;
            }
        } System.Windows.Forms.NumericUpDown _inkTray_Control;
        /// <summary>
        /// The box value is written as an unsigned position. No restart is done when the write
        /// reports failure.
        /// </summary>
        void _inkTray_Control_ValueChanged(object sender, System.EventArgs e)
        {
            if (Command_EpsonDLL.InkTrayProtectPosition_Set((uint)this.InkTray_Control.Value))
            {
                PWCControllerDLL.HeadProtect_Restart();
            }
        }


        //X原点
        public System.Windows.Forms.Label XOrigin_Label
        {
            get
            {
                if (_xOrigin_Label == null)
                {
                    _xOrigin_Label = new Label();

                    {
                        var ls = new List<String>();
                        ls.Add("X");
                        ls.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStringResourceId_186));
                        var s = LanguageResource.StringConnect(ls);
                        // Appends the current length unit's abbreviation, matching the unit
                        // XOrigin_Control displays.
                        _xOrigin_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(s);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xOrigin_Label);
                }
                return _xOrigin_Label;
            }
        } System.Windows.Forms.Label _xOrigin_Label;
        /// <summary>
        /// Range 0 to 1000 with two decimals, in the current length unit; the value is converted to
        /// device dots before writing.
        /// </summary>
        public System.Windows.Forms.NumericUpDown XOrigin_Control
        {
            get
            {
                if (_xOrigin_Control == null)
                {
                    _xOrigin_Control = new NumericUpDown();
                    _xOrigin_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    _xOrigin_Control.Minimum = 0;
                    _xOrigin_Control.Maximum = 1000;
                    _xOrigin_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xOrigin_Control);

                    _xOrigin_Control.ValueChanged += this._xOrigin_Control_ValueChanged;
                }
                return _xOrigin_Control;
            }
        } System.Windows.Forms.NumericUpDown _xOrigin_Control;
        void _xOrigin_Control_ValueChanged(object sender, System.EventArgs e)
        {
            // Reverses the read conversion: unit value to millimetres, to inches, times the
            // maximum X resolution, then truncated by the uint cast. For example, 10 mm at 720
            // gives 283.46 and is sent as 283, which reads back as about 9.98 mm.
            if (Command_EpsonDLL.XOriginPosition_Set((uint)(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.XOrigin_Control.Value) / 25.4 * GlobalConfigDLL.XPrinterResolution_Max_Get())))
            {
                PWCControllerDLL.HeadProtect_Restart();
            }
        }

        #endregion





        /// <summary>
        /// The message subscription is removed by the Disposed handler, not here; this only
        /// releases the components container.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
