/*
 * Builds a fixed-size dialog that reports how far the printer's X axis is from its configured X
 * origin, in the current length unit, and whether that distance exceeds the permitted precision
 * from the head-protection parameters. Each displayed value is produced lazily inside a property
 * getter the first time that property is read, by querying the printer DLLs and converting step
 * counts to millimetres and then to the display unit. Initialize_Layout reads the properties while
 * the constructor runs, so the readings are taken once and are not refreshed afterwards.
 * Flag_Control depends on both precision controls, and the actual-precision control depends on
 * both position controls, so the chain of getters fetches what it needs on first access.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;

using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Common.FAQ
{
    /// <summary>
    /// 出墨盘请求界面
    /// </summary>
    public class Form_FAQ_InkTray : Form
    {
        /// <summary>
        /// Designer container released by Dispose; InitializeComponent creates it, and nothing in
        /// this form adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 控件

        #region 状态

        private Label _flag_Label;
        public Label Flag_Label
        {
            get
            {
                if (_flag_Label == null)
                {
                    _flag_Label = new Label();
                    // Caption for the status row; the colour swatch beside it carries the actual
                    // result.
                    _flag_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Status);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_flag_Label);
                }
                return _flag_Label;
            }
        }

        private Label _flag_Control;
        /// <summary>
        /// Colour swatch for the status row. Reading this property creates and loads both precision
        /// controls if they do not exist yet, and through them both position controls.
        /// </summary>
        public Label Flag_Control
        {
            get
            {
                if (_flag_Control == null)
                {
                    _flag_Control = new Label();
                    _flag_Control.BackColor = Color.Green;
                    // The comparison is strict, so equal values stay green: an actual deviation of
                    // 0.30 against a target of 0.25 turns the swatch red, while 0.25 against 0.25
                    // leaves it green. Both sides are in the same display unit because each comes
                    // from Millimeter_2_CurrentUnitValue.
                    if (PermitError_Actual_Control.Value > PermitError_Target_Control.Value)
                    {
                        _flag_Control.BackColor = Color.Red;
                    }
                }
                return _flag_Control;
            }
        }

        #endregion

        #region X原点实际位置

        private Label _xPosition_Current_Label;
        public Label XPosition_Current_Label
        {
            get
            {
                if (_xPosition_Current_Label == null)
                {
                    // Each caption in this form follows one pattern: "X" plus two localized string
                    // resources joined by StringConnect, then passed to AddCurrentUniAbbreviation.
                    // Only the resource ids differ.
                    _xPosition_Current_Label = new Label();
                    List<String> xList = new List<String>();
                    xList.Add("X");
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Current));
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.String_OriginPosition));
                    _xPosition_Current_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(xList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Current_Label);
                }
                return _xPosition_Current_Label;
            }
        }

        private NumericUpDown _xPosition_Current_Control;
        /// <summary>
        /// Current X motor position, read from the printer once on first access.
        /// </summary>
        public NumericUpDown XPosition_Current_Control
        {
            get
            {
                if (_xPosition_Current_Control == null)
                {
                    _xPosition_Current_Control = new NumericUpDown();
                    // The full Decimal range is allowed so that any converted position, including
                    // a negative one, can be assigned without falling outside Minimum and Maximum.
                    _xPosition_Current_Control.Minimum = Decimal.MinValue;
                    _xPosition_Current_Control.Maximum = Decimal.MaxValue;
                    _xPosition_Current_Control.DecimalPlaces = 2;
                    _xPosition_Current_Control.TextAlign = HorizontalAlignment.Center;
                    // Disabled because the form only reports values; nothing here writes them back
                    // to the printer.
                    _xPosition_Current_Control.Enabled = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Current_Control);
                    //当前位置
                    Int32 xPositionActual = 0;
                    // If this read fails, the control keeps its default Value of zero. The
                    // deviation computed later then uses zero instead of a measured position.
                    if (Command_CommonDLL.MotorPosition_X_Get(ref xPositionActual, false, 100u, IntPtr.Zero))
                    {
                        // Converts motor steps to millimetres by treating the maximum X resolution
                        // as steps per inch and multiplying by 25.4 mm per inch. For example, 1440
                        // steps at a resolution of 720 give 2 inches, or 50.8 mm, which is then
                        // converted to the display unit.
                        Single xPositionValue_Temp = (Single)xPositionActual / (Single)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f;
                        _xPosition_Current_Control.NumericUpDown_SetValue((Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(xPositionValue_Temp));
                    }
                }
                return _xPosition_Current_Control;
            }
        }

        #endregion

        #region X原点设置位置

        private Label _xPosition_Intialize_Label;
        public Label XPosition_Intialize_Label
        {
            get
            {
                if (_xPosition_Intialize_Label == null)
                {
                    _xPosition_Intialize_Label = new Label();
                    List<String> xList = new List<String>();
                    xList.Add("X");
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.String_OriginPosition));
                    _xPosition_Intialize_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(xList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Intialize_Label);
                }
                return _xPosition_Intialize_Label;
            }
        }

        private NumericUpDown _xPosition_Initialize_Control;
        /// <summary>
        /// Configured X origin position, read once through Command_EpsonDLL on first access and
        /// converted with the same formula as the current position. A failed read likewise leaves
        /// the value at zero.
        /// </summary>
        public NumericUpDown XPosition_Initialize_Control
        {
            get
            {
                if (_xPosition_Initialize_Control == null)
                {
                    _xPosition_Initialize_Control = new NumericUpDown();
                    _xPosition_Initialize_Control.Minimum = Decimal.MinValue;
                    _xPosition_Initialize_Control.Maximum = Decimal.MaxValue;
                    _xPosition_Initialize_Control.DecimalPlaces = 2;
                    _xPosition_Initialize_Control.TextAlign = HorizontalAlignment.Center;
                    _xPosition_Initialize_Control.Enabled = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xPosition_Initialize_Control);
                    Int32 xInitializeValue = 0;
                    if (Command_EpsonDLL.XOriginPosition_Get(ref xInitializeValue, 1000u, IntPtr.Zero))
                    {
                        Single xPositionValue_Temp = (Single)xInitializeValue / (Single)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f;
                        _xPosition_Initialize_Control.NumericUpDown_SetValue((Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(xPositionValue_Temp));
                    }
                }
                return _xPosition_Initialize_Control;
            }
        }

        #endregion

        #region 请求精度目标值

        private Label _permitError_Target_Label;
        public Label PermitError_Target_Label
        {
            get
            {
                if (_permitError_Target_Label == null)
                {
                    _permitError_Target_Label = new Label();
                    List<String> xList = new List<String>();
                    xList.Add("X");
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringPart_Permit));
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.String_Precision));
                    _permitError_Target_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(xList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_permitError_Target_Label);
                }
                return _permitError_Target_Label;
            }
        }

        private NumericUpDown _permitError_Target_Control;
        /// <summary>
        /// Permitted precision, taken from configuration only, so it has no failure branch.
        /// </summary>
        public NumericUpDown PermitError_Target_Control
        {
            get
            {
                if (_permitError_Target_Control == null)
                {
                    _permitError_Target_Control = new NumericUpDown();
                    _permitError_Target_Control.Minimum = Decimal.MinValue;
                    _permitError_Target_Control.Maximum = Decimal.MaxValue;
                    _permitError_Target_Control.DecimalPlaces = 2;
                    _permitError_Target_Control.TextAlign = HorizontalAlignment.Center;
                    _permitError_Target_Control.Enabled = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_permitError_Target_Control);
                    // xPrecision_pixel goes through the same steps-per-inch formula as the
                    // positions, so the target is in the same unit as the measured deviation it is
                    // compared with.
                    Single targetValue = (Single)GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().xPrecision_pixel / (Single)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f;
                    _permitError_Target_Control.NumericUpDown_SetValue((Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(targetValue));
                }
                return _permitError_Target_Control;
            }
        }

        #endregion

        #region 请求精度实际值

        private Label _permitError_Actual_Label;
        public Label PermitError_Actual_Label
        {
            get
            {
                if (_permitError_Actual_Label == null)
                {
                    _permitError_Actual_Label = new Label();
                    List<String> xList = new List<String>();
                    xList.Add("X");
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.StringPart_Field));
                    xList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.String_Precision));
                    _permitError_Actual_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(xList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_permitError_Actual_Label);
                }
                return _permitError_Actual_Label;
            }
        }

        private NumericUpDown _permitError_Actual_Control;
        /// <summary>
        /// Measured deviation between the configured origin and the current position. Reading it
        /// first creates both position controls if needed, so their hardware reads happen before
        /// this value is computed.
        /// </summary>
        public NumericUpDown PermitError_Actual_Control
        {
            get
            {
                if (_permitError_Actual_Control == null)
                {
                    _permitError_Actual_Control = new NumericUpDown();
                    _permitError_Actual_Control.Minimum = Decimal.MinValue;
                    _permitError_Actual_Control.Maximum = Decimal.MaxValue;
                    _permitError_Actual_Control.DecimalPlaces = 2;
                    _permitError_Actual_Control.TextAlign = HorizontalAlignment.Center;
                    _permitError_Actual_Control.Enabled = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_permitError_Actual_Control);
                    // The absolute value makes the deviation independent of which side of the
                    // origin the axis is on: an origin of 10.00 and a current position of 9.70
                    // give 0.30, and so do 10.00 and 10.30.
                    Decimal errorActual = Math.Abs(XPosition_Initialize_Control.Value - XPosition_Current_Control.Value);
                    _permitError_Actual_Control.NumericUpDown_SetValue(errorActual);
                }
                return _permitError_Actual_Control;
            }
        }

        #endregion

        #endregion

        #region 构造

        public Form_FAQ_InkTray()
            : base()
        {
            // InitializeComponent runs first so that Initialize can overwrite its AutoScaleMode
            // and title text.
            InitializeComponent();
            Initialize();
            return;
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            // Replaces the Font scaling set in InitializeComponent, so the size computed in
            // Initialize_Layout is not rescaled automatically.
            this.AutoScaleMode = AutoScaleMode.None;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.String_Fm_FAQ_TitleInkTray);
            this.StartPosition = FormStartPosition.CenterParent;
            Initialize_Layout();
            return;
        }

        /// <summary>
        /// Places five label/control pairs, each label attached before its control, in a two-column
        /// grid: origin setting, current position, actual precision, target precision, status.
        /// Reading each property to build its GridData runs the matching lazy getter, so the
        /// hardware readings happen inside this method.
        /// </summary>
        private void Initialize_Layout()
        {
            //网格布局
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            //X原点设置位置
            new GridData(XPosition_Intialize_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            // The origin read happens here. The current position is read two statements later, and
            // the actual-precision control then reuses both values.
            new GridData(XPosition_Initialize_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            //X原点实际位置
            new GridData(XPosition_Current_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            new GridData(XPosition_Current_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            //请求精度实际值
            new GridData(PermitError_Actual_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            // Both position controls already exist at this point, so this getter only computes the
            // difference of their cached values.
            new GridData(PermitError_Actual_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            //请求精度目标值
            new GridData(PermitError_Target_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            new GridData(PermitError_Target_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            //状态
            new GridData(Flag_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            // Every control this getter depends on already exists by now, so it only compares
            // cached values.
            new GridData(Flag_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
            {
                Layout = gridLayout,
            };
            // The size is read only after all ten cells have been attached, so the preferred size
            // covers all of them.
            this.Size = gridLayout.PreferredContainerSize;
            return;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than the
        /// finalizer, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults that Initialize overwrites right after this runs; the AutoScaleMode
        /// and title set here do not survive construction.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Form_FAQ_InkTray";
        }

        #endregion
    }
}
