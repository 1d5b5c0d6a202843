/*
 * Edits the parameters of a wipe-ink operation through four label and NumericUpDown pairs placed
 * on a GridLayout: head prepare distance, brush start position, ink tray height and wipe distance.
 * The two head distances are shown in the current length unit with two decimals but exchanged as
 * pixels. They are converted through millimetres, then inches, then the maximum X printer
 * resolution. The brush position and tray height are plain pulse counts. SWipeInkParam gathers all
 * four values into a new object on read and spreads them back through the same properties on
 * write. Child controls are created lazily when the constructor's layout first touches them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using log4net;
using System.Collections.Generic;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class PwcOperationControl_WipeInk : UserControl
    {
        /// <summary>
        /// Builds the logger on first use; GetCurrentMethod here returns this getter, so
        /// DeclaringType is this class and the logger is named after its full type name.
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }
        private static ILog _log;

        /// <summary>
        /// InitializeComponent creates the components container before Initialize sets the font and
        /// builds the children through their lazy properties.
        /// </summary>
        public PwcOperationControl_WipeInk()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            // Assigned before Initialize_Layout, which is where every child control is first
            // created and registered.
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Rows are registered in this order, each label just before its control. The screen
            // order is therefore prepare distance, brush position, tray height, wipe distance,
            // regardless of the order in which the properties are declared below.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);

            new GridData(this.XPosition_Prepare_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };
            new GridData(this.XPosition_Prepare_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };

            new GridData(this.BrushPosition_Prepare_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };
            new GridData(this.BrushPosition_Prepare_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };

            new GridData(this.InkTrayHeight_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };
            new GridData(this.InkTrayHeight_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };

            new GridData(this.XPosition_Dest_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };
            new GridData(this.XPosition_Dest_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };

            // Read only after all eight GridData entries exist, so the size covers every row.
            this.Size = layout.PreferredContainerSize;
        }

        //出墨高度/Ink out height
        private Label _inkTrayHeight_Label;
        public Label InkTrayHeight_Label
        {
            get
            {
                if (_inkTrayHeight_Label == null)
                {
                    _inkTrayHeight_Label = new Label();

                    // The title and Height strings are joined by LanguageResource.StringConnect,
                    // and a literal (Pulse) suffix follows because this value is a raw pulse
                    // count, not a length.
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_OutInk_Title));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height));
                    _inkTrayHeight_Label.Text = LanguageResource.StringConnect(strList) + "(Pulse)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTrayHeight_Label);
                }
                return _inkTrayHeight_Label;
            }
        }

        private NumericUpDown _inkTrayHeight_Control;
        public NumericUpDown InkTrayHeight_Control
        {
            get
            {
                if (_inkTrayHeight_Control == null)
                {
                    _inkTrayHeight_Control = new NumericUpDown();
                    _inkTrayHeight_Control.TextAlign = HorizontalAlignment.Center;
                    // Whole pulses 0 to 99999; DecimalPlaces stays at its default, so the box
                    // shows integers.
                    _inkTrayHeight_Control.Minimum = 0;
                    _inkTrayHeight_Control.Maximum = 99999;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkTrayHeight_Control);
                }
                return _inkTrayHeight_Control;
            }
        }

        public int InkTrayHeight_Pulse
        { 
            get
            {
                // The cast of the decimal Value truncates any fraction toward zero.
                return (int)InkTrayHeight_Control.Value;
            }
            set
            {
                StaticHelper.NumericUpDown_SetValue(InkTrayHeight_Control, value);
            }
        }

        //擦拭距离/Wipe distance
        private Label _xPosition_Dest_Label;
        public Label XPosition_Dest_Label
        {
            get
            {
                if (_xPosition_Dest_Label == null)
                {
                    _xPosition_Dest_Label = new Label();
                    // Three localized words are joined, and the abbreviation of the length unit
                    // current at first access is appended; the text is not rebuilt later.
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_WipeDistance));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Distance));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Cap_Position));
                    _xPosition_Dest_Label.Text =  LengthUnitHelper.AddCurrentUniAbbreviation( LanguageResource.StringConnect(strList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Dest_Label);
                }
                return _xPosition_Dest_Label;
            }
        }

        private NumericUpDown _xPosition_Dest_Control;
        public NumericUpDown XPosition_Dest_Control
        {
            get
            {
                if (_xPosition_Dest_Control == null)
                {
                    _xPosition_Dest_Control = new NumericUpDown();
                    _xPosition_Dest_Control.TextAlign = HorizontalAlignment.Center;
                    _xPosition_Dest_Control.Minimum = 0;
                    _xPosition_Dest_Control.Maximum = 99999;
                    // Two decimals allow fractional lengths; Maximum 99999 is in the current unit,
                    // not in pixels.
                    _xPosition_Dest_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Dest_Control);
                }
                return _xPosition_Dest_Control;
            }
        }

        public int XPosition_Dest_pixel
        {
            get
            {
                // Converts the shown current-unit value to millimetres, divides by 25.4 to get
                // inches and multiplies by the maximum X resolution. For example, 25.40 mm at a
                // resolution of 720 gives 720 pixels. The int cast truncates, so 99.9 pixels
                // becomes 99.
                return (int)(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)XPosition_Dest_Control.Value) / 25.4f * GlobalConfigDLL.XPrinterResolution_Max_Get());
            }
            set
            {
                // This is the inverse path: pixels divided by the resolution give inches, times
                // 25.4 give millimetres, which are then turned into the current unit. For example,
                // 360 pixels at 720 gives 12.7 mm. The float is cast to decimal before reaching
                // the helper.
                float v = LengthUnitHelper.Millimeter_2_CurrentUnitValue( value / (float)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f);
                StaticHelper.NumericUpDown_SetValue(XPosition_Dest_Control, (decimal)v);
            }
        }

        //擦拭开始位置/Wipe start position
        private Label _brushPosition_Prepare_Label;
        public Label BrushPosition_Prepare_Label
        {
            get
            {
                if (_brushPosition_Prepare_Label == null)
                {
                    _brushPosition_Prepare_Label = new Label();

                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWCOperation_WipeInk_BrushPositionWipeStar_Label));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pulse));
                    _brushPosition_Prepare_Label.Text = LanguageResource.StringConnect(strList) + "(Pulse)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_brushPosition_Prepare_Label);
                }
                return _brushPosition_Prepare_Label;
            }
        }

        private NumericUpDown _brushPosition_Prepare_Control;
        public NumericUpDown BrushPosition_Prepare_Control
        {
            get
            {
                if (_brushPosition_Prepare_Control == null)
                {
                    _brushPosition_Prepare_Control = new NumericUpDown();
                    _brushPosition_Prepare_Control.TextAlign = HorizontalAlignment.Center;
                    _brushPosition_Prepare_Control.Minimum = 0;
                    // Pulse range 0 to 20000; like the tray height, the box shows integers only.
                    _brushPosition_Prepare_Control.Maximum = 20000;
                   
                    GlobalOption.Instance.SetFont_AdjustControlSize(_brushPosition_Prepare_Control);
                }
                return _brushPosition_Prepare_Control;
            }
        }
        public int BrushPosition_Prepare
        { 
            get
            {
                // The cast truncates any fraction of the decimal Value toward zero.
                return (int)BrushPosition_Prepare_Control.Value;
            }
            set
            {
                StaticHelper.NumericUpDown_SetValue(BrushPosition_Prepare_Control, value);
            }
        }

        //擦拭开始位置/Wipe start position
        private Label _xPosition_Prepare_Label;
        public Label XPosition_Prepare_Label
        {
            get
            {
                if (_xPosition_Prepare_Label == null)
                {
                    _xPosition_Prepare_Label = new Label();
                    // Built in the same joined, unit-suffixed form as the wipe distance label, but
                    // with Distance and Position in place of the wipe title.
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Distance));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Cap_Position));
                    _xPosition_Prepare_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Prepare_Label);
                }
                return _xPosition_Prepare_Label;
            }
        }

        private NumericUpDown _xPosition_Prepare_Control;
        public NumericUpDown XPosition_Prepare_Control
        {
            get
            {
                if (_xPosition_Prepare_Control == null)
                {
                    _xPosition_Prepare_Control = new NumericUpDown();
                    _xPosition_Prepare_Control.TextAlign = HorizontalAlignment.Center;
                    _xPosition_Prepare_Control.Minimum = 0;
                    // Maximum 20000 is in the current unit, so the largest pixel value it allows
                    // depends on that unit and on the X resolution.
                    _xPosition_Prepare_Control.Maximum = 20000;
                    _xPosition_Prepare_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Prepare_Control);
                }
                return _xPosition_Prepare_Control;
            }
        }

        public int XPosition_Prepare_pixel
        {
            get
            {
                // Same unit-to-pixel conversion as XPosition_Dest_pixel, applied to the prepare
                // distance and also truncated by the int cast.
                return (int)(LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)XPosition_Prepare_Control.Value) / 25.4f * GlobalConfigDLL.XPrinterResolution_Max_Get());
            }
            set
            {
                // Same pixel-to-unit inverse as the XPosition_Dest_pixel setter; the result is
                // shown with two decimals.
                float v = LengthUnitHelper.Millimeter_2_CurrentUnitValue(value / (float)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f);
                StaticHelper.NumericUpDown_SetValue(XPosition_Prepare_Control, (decimal)v);
            }
        }

        public SWipeInkParam SWipeInkParam
        {
            get
            {
                // A new SWipeInkParam is built on each read; both head distances are converted to
                // pixels at that moment, using the unit and resolution current then.
                SWipeInkParam sPWCWipeInkParam = new SWipeInkParam();
                sPWCWipeInkParam.headMoveDistance_Prepare_pixel= XPosition_Prepare_pixel;
                sPWCWipeInkParam.headMoveDistance_Wipe_pixel = XPosition_Dest_pixel;
                sPWCWipeInkParam.brushPosition = BrushPosition_Prepare;
                sPWCWipeInkParam.inkTrayHeight_pulse = InkTrayHeight_Pulse;
                return sPWCWipeInkParam;
            }
            set
            {
                // Each field is written through its own property, so the two distances go through
                // the pixel-to-unit conversion. All four values then go through
                // NumericUpDown_SetValue, and no field depends on another, so the order is free.
                XPosition_Prepare_pixel = value.headMoveDistance_Prepare_pixel;
                XPosition_Dest_pixel = value.headMoveDistance_Wipe_pixel;
                BrushPosition_Prepare = value.brushPosition;
                InkTrayHeight_Pulse = value.inkTrayHeight_pulse;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called with disposing true; base.Dispose
            // then handles the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This only creates the components container and sets font-based autoscaling; all eight
        /// visible children come from the lazy properties instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
