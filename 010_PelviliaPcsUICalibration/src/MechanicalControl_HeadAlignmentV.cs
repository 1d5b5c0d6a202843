/*
 * Builds a calibration panel for the head alignment pattern that the print button sends as
 * EPrintType.Pattern_HeadAlignmentV. The panel is a two-column grid: one row per head line, where
 * a head selector writes its choice to the global configuration, then rows for overlap percent,
 * loop count and a read-only pattern width, then the apply/print button. Each child control is
 * created lazily on first access, takes its starting value from GlobalConfigDLL, and only then
 * gets its change handler. The overlap and loop count handlers rewrite the stored HACV image
 * settings and refresh the width that DataProcessPatternDLL computes from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// User control holding the head alignment pattern settings; the constructor builds the whole
    /// layout, so every value shown is read from the configuration at construction time.
    /// </summary>
    public class MechanicalControl_HeadAlignmentV : UserControl
    {
        public MechanicalControl_HeadAlignmentV()
        {
            // InitializeComponent must run first because it creates the components container that
            // Dispose releases; Initialize then overrides the AutoScaleMode that it sets.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Logger created on first use and cached in _log, named after the declaring type found
        /// through reflection.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    String logName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logName);
                }
                return _log;
            }
        }

        #region 初始化
        /// <summary>
        /// Hooks the load and dispose events, turns off automatic scaling so the global font and
        /// the explicit control sizing decide the layout, then builds the grid.
        /// </summary>
        private void Initialize()
        {
            this.Load += MechanicalControl_HeadAlignmentV_Load;
            this.Disposed += MechanicalControl_HeadAlignmentV_Disposed;

            this.AutoScaleMode = AutoScaleMode.None;
            Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }
        private void MechanicalControl_HeadAlignmentV_Load(Object sender, EventArgs e)
        {
        }

        private void MechanicalControl_HeadAlignmentV_Disposed(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the caption for one head line from localized strings; for lineIndex 0 the number
        /// shown is "1". The text joins the line/head/number strings, then a comma, then the
        /// base-head and pieces-config strings, each group joined by
        /// LanguageResource.StringConnect.
        /// </summary>
        private Label Create_LineLabel(Int32 lineIndex)
        {
            Label label = new Label();
            List<String> oneStringList = new List<String>();
            oneStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Line));
            oneStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head));
            // Lines are stored zero-based but shown one-based.
            oneStringList.Add((lineIndex + 1).ToString());
            label.Text = LanguageResource.StringConnect(oneStringList);

            // The list is reused for the second part of the caption, so it is cleared first to
            // drop the three strings already used.
            oneStringList.Clear();
            oneStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UI_MechanicalJobBaseHead));
            oneStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_UI_Title_PiecesConfig));
            label.Text += ",";
            label.Text += LanguageResource.StringConnect(oneStringList);

            // Sizing runs after the full text is set so the label is measured with its final
            // caption.
            GlobalOption.Instance.SetFont_AdjustControlSize(label);
            return label;
        }

        /// <summary>
        /// Places all children into a two-column GridLayout in the order they are attached, so each
        /// label and its control share a row; moving a block changes the row order on screen.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout allContainerLayout = new GridLayout(this, 2);
            allContainerLayout.SetMargins(0, 0, 0, 0);
            allContainerLayout.SetSpacing(4, 4);

            // The number of head-line rows comes from the configuration; with a count of zero only
            // the overlap, loop, width and button rows appear.
            Int32 lineCount = GlobalConfigDLL.HeadLayoutInfo_LineCount_Get();
            for (Int32 lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                Label lineLabel = Create_LineLabel(lineIndex);

                GridData lineLabelData = new GridData(lineLabel);
                lineLabelData.Layout = allContainerLayout;

                // Each line's selector starts from the base head index stored in the configuration
                // for that line.
                Int32 lineSelectedHeadIndex = GlobalConfigDLL.Mechanical_HACH_BaseHeadIndex_Get(lineIndex);
                HeadLayoutLineHeadSelectControl lineControl = new HeadLayoutLineHeadSelectControl(lineIndex, lineSelectedHeadIndex);
                // Changes made in any line selector go to one shared handler, which uses the
                // sender to tell which line changed.
                lineControl.Event_SelectedHeadIndex_Changed += lineControl_Event_SelectedHeadIndex_Changed;
                GridData lineControlData = new GridData(lineControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                lineControlData.Layout = allContainerLayout;
            }

            // Reading OverlapPercent_Label and the other properties below is what first creates
            // those controls.
            GridData overlapPercentLabelData = new GridData(OverlapPercent_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            overlapPercentLabelData.Layout = allContainerLayout;

            GridData overlapPercentControlData = new GridData(OverlapPercent_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            overlapPercentControlData.Layout = allContainerLayout;


            GridData loopCountLabelData = new GridData(LoopCount_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            loopCountLabelData.Layout = allContainerLayout;

            GridData loopCountControlData = new GridData(LoopCount_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            loopCountControlData.Layout = allContainerLayout;


            GridData imageWidthLabelData = new GridData(ImageWidth_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            imageWidthLabelData.Layout = allContainerLayout;

            GridData imageWidthControlData = new GridData(ImageWidth_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
            imageWidthControlData.Layout = allContainerLayout;


            // The button is centred and built with 2, 1 as its last arguments, matching the
            // layout's two columns, so it sits on a row of its own below the settings.
            GridData calibartionApplyPrintButtonControlData = new GridData(CalibrationApplyPrintButtonControl,
                GridLayoutHAlignment.Center,
                GridLayoutVAlignment.Center, true, false, 2, 1);
            calibartionApplyPrintButtonControlData.Layout = allContainerLayout;

            // Size is taken only after every child has been added, so the preferred size covers
            // all rows.
            this.Size = allContainerLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Writes the new head choice straight into the configuration under the line index the
        /// sender carries, so no separate apply step is needed for it.
        /// </summary>
        private void lineControl_Event_SelectedHeadIndex_Changed(Object sender, EventArgs e)
        {
            HeadLayoutLineHeadSelectControl lineControl = sender as HeadLayoutLineHeadSelectControl;
            GlobalConfigDLL.Mechanical_HACH_BaseHeadIndex_Set(lineControl.LineIndex, lineControl.SelectedHeadIndex);
        }
        #endregion

        #region 水平打印
        #region 校准图案配置区
        #region 应用 || 打印
        /// <summary>
        /// Created on first access with the flags false, true, false; only its print button gets a
        /// handler here.
        /// </summary>
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl = null;
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (_calibrationApplyPrintButtonControl == null)
                {
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(false, true, false);
                    _calibrationApplyPrintButtonControl.Button_Print.Click += _button_Print_Click;
                }
                return _calibrationApplyPrintButtonControl;
            }
        }

        /// <summary>
        /// Queues the head alignment pattern for printing; the pattern is built from the settings
        /// the other handlers have already stored.
        /// </summary>
        private void _button_Print_Click(Object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_HeadAlignmentV);
        }
        #endregion

        #region 分辨率
        /// <summary>
        /// X resolution caption: the localized resolution text followed by "(X)".
        /// </summary>
        private Label _xResolution_Label = null;
        public Label XResolution_Label
        {
            get
            {
                if (_xResolution_Label == null)
                {
                    _xResolution_Label = new Label();
                    _xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(X)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Label);
                }
                return _xResolution_Label;
            }
        }

        /// <summary>
        /// Drop-down of the X job resolutions the configuration supports; DropDownList allows only
        /// listed values.
        /// </summary>
        private ComboBoxEx _xResolution_Control = null;
        private ComboBoxEx XResolution_Control
        {
            get
            {
                if (_xResolution_Control == null)
                {
                    _xResolution_Control = new ComboBoxEx();
                    _xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    Int32[] xResulutionList = GlobalConfigDLL.XJobResolution_SupportList_Get();
                    foreach (Int32 oneXResolution in xResulutionList)
                    {
                        // Values are added as boxed Int32, which is what the XResolution property
                        // unboxes.
                        _xResolution_Control.Items.Add(oneXResolution);
                    }
                    // Preselects the printer's minimum X resolution; this happens before the
                    // handler is attached, so the initial selection is not pushed to the pattern
                    // config.
                    _xResolution_Control.SelectedItem = GlobalConfigDLL.XPrinterResolution_Min_Get();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Control);
                    _xResolution_Control.SelectedValueChanged += _xResolutionControl_SelectedValueChanged;
                }
                return _xResolution_Control;
            }
        }

        /// <summary>
        /// Passes the chosen X resolution on to the calibration pattern configuration through
        /// PrepareParamHelper.
        /// </summary>
        private void _xResolutionControl_SelectedValueChanged(Object sender, EventArgs e)
        {
            PrepareParamHelper.XResolution_2_CaliPatternConfig(XResolution);
        }

        /// <summary>
        /// Current X resolution, read by unboxing the selected combo item.
        /// </summary>
        public Int32 XResolution
        {
            get
            {
                return (Int32)XResolution_Control.SelectedItem;
            }
        }
        #endregion

        #region 速度
        /// <summary>
        /// Caption for the print mode (speed) selector.
        /// </summary>
        private Label _speed_Label = null;
        public Label Speed_Label
        {
            get
            {
                if (_speed_Label == null)
                {
                    _speed_Label = new Label();
                    _speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Common_PrintMode);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Label);
                }
                return _speed_Label;
            }
        }

        /// <summary>
        /// Drop-down offering the high, middle and low speed modes, each item pairing the enum
        /// value with its localized name.
        /// </summary>
        private ComboBoxEx _speed_Control = null;
        private ComboBoxEx Speed_Control
        {
            get
            {
                if (_speed_Control == null)
                {
                    _speed_Control = new ComboBoxEx();
                    _speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    EPrintSpeedMode speedMode = EPrintSpeedMode.High;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(speedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High)));
                    speedMode = EPrintSpeedMode.Middle;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(speedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Middle)));
                    speedMode = EPrintSpeedMode.Low;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(speedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Control);
                    // The starting mode is taken from the stored horizontal calibration
                    // parameters, which the DLL fills through the ref argument.
                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // Selects by building a new item holding the stored mode and an empty name, so
                    // the match depends on how Value_vs_DisplayName compares items.
                    _speed_Control.SelectedItem = new Value_vs_DisplayName(param.speedMode, "");
                    _speed_Control.SelectedValueChanged += _speedControl_SelectedValueChanged;
                }
                return _speed_Control;
            }
        }

        /// <summary>
        /// Turns the selected mode into a speed value through the configuration, then passes that
        /// value to the pattern configuration.
        /// </summary>
        private void _speedControl_SelectedValueChanged(Object sender, EventArgs e)
        {
            Value_vs_DisplayName vs = Speed_Control.SelectedItem as Value_vs_DisplayName;
            EPrintSpeedMode speedMode = (EPrintSpeedMode)vs.Value;
            Int32 speed = GlobalConfigDLL.SpeedValue_Selected_Get(speedMode);
            PrepareParamHelper.XSpeed_2_CaliPatternConfig(speed);
        }
        #endregion

        #region 重叠百分比
        /// <summary>
        /// Overlap caption followed by "(%)".
        /// </summary>
        private Label _overlapPercent_Label = null;
        public Label OverlapPercent_Label
        {
            get
            {
                if (_overlapPercent_Label == null)
                {
                    _overlapPercent_Label = new Label();
                    _overlapPercent_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Overlap) + "(%)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_overlapPercent_Label);
                }
                return _overlapPercent_Label;
            }
        }

        /// <summary>
        /// Whole-number overlap from 0 to 100, starting from the stored HACV image overlapPercent.
        /// </summary>
        private NumericUpDown _overlapPercent_Control = null;
        public NumericUpDown OverlapPercent_Control
        {
            get
            {
                if (_overlapPercent_Control == null)
                {
                    _overlapPercent_Control = new NumericUpDown();
                    _overlapPercent_Control.TextAlign = HorizontalAlignment.Center;
                    _overlapPercent_Control.Minimum = 0M;
                    _overlapPercent_Control.Maximum = 100M;
                    _overlapPercent_Control.DecimalPlaces = 0;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_overlapPercent_Control);
                    StaticHelper.NumericUpDown_SetValue(_overlapPercent_Control, (Decimal)GlobalConfigDLL.Mechanical_HACV_Image_Get().overlapPercent);
                    // Attached after the initial value is set, so loading the stored value does
                    // not write it back.
                    _overlapPercent_Control.ValueChanged += _overlapPercent_Control_ValueChanged;
                }
                return _overlapPercent_Control;
            }
        }

        /// <summary>
        /// Read, modify, write: fetches the whole HACV image struct, changes only overlapPercent
        /// and stores it again so the other fields keep their values. With DecimalPlaces 0 the cast
        /// to Int32 loses nothing.
        /// </summary>
        private void _overlapPercent_Control_ValueChanged(Object sender, EventArgs e)
        {
            SHACV_Image image = GlobalConfigDLL.Mechanical_HACV_Image_Get();
            image.overlapPercent = (Int32)OverlapPercent_Control.Value;
            GlobalConfigDLL.Mechanical_HACV_Image_Set(ref image);
            //JobInfoWidth文本
            Single width_mm = DataProcessPatternDLL.Mechanical_HACV_JobWidth_mm_Get();
            StaticHelper.NumericUpDown_SetValue(ImageWidth_Control, (Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
        }
        #endregion

        #region 循环次数
        /// <summary>
        /// Caption for the loop count.
        /// </summary>
        private Label _loopCount_Label = null;
        public Label LoopCount_Label
        {
            get
            {
                if (_loopCount_Label == null)
                {
                    _loopCount_Label = new Label();
                    _loopCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Loop_Count);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Label);
                }
                return _loopCount_Label;
            }
        }

        /// <summary>
        /// Whole-number loop count from 1 to 9999, starting from the stored HACV image loopCount;
        /// the handler is attached after the initial value is set.
        /// </summary>
        private NumericUpDown _loopCount_Control = null;
        public NumericUpDown LoopCount_Control
        {
            get
            {
                if (_loopCount_Control == null)
                {
                    _loopCount_Control = new NumericUpDown();
                    _loopCount_Control.TextAlign = HorizontalAlignment.Center;
                    _loopCount_Control.Minimum = 1M;
                    _loopCount_Control.Maximum = 9999;
                    _loopCount_Control.DecimalPlaces = 0;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Control);
                    StaticHelper.NumericUpDown_SetValue(_loopCount_Control, (Decimal)GlobalConfigDLL.Mechanical_HACV_Image_Get().loopCount);
                    _loopCount_Control.ValueChanged += _loopCount_Control_ValueChanged;
                }
                return _loopCount_Control;
            }
        }

        /// <summary>
        /// Same read-modify-write as the overlap handler, but for loopCount, followed by the same
        /// width refresh.
        /// </summary>
        private void _loopCount_Control_ValueChanged(Object sender, EventArgs e)
        {
            SHACV_Image image = GlobalConfigDLL.Mechanical_HACV_Image_Get();
            image.loopCount = (Int32)LoopCount_Control.Value;
            GlobalConfigDLL.Mechanical_HACV_Image_Set(ref image);
            //JobInfoWidth文本
            Single width_mm = DataProcessPatternDLL.Mechanical_HACV_JobWidth_mm_Get();
            StaticHelper.NumericUpDown_SetValue(ImageWidth_Control, (Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
        }
        #endregion

        #region 图案X宽度
        /// <summary>
        /// Width caption whose unit abbreviation follows the current length unit setting when the
        /// label is first created.
        /// </summary>
        private Label _imageWidth_Label = null;
        public Label ImageWidth_Label
        {
            get
            {
                if (_imageWidth_Label == null)
                {
                    _imageWidth_Label = new Label();
                    _imageWidth_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Label);
                }
                return _imageWidth_Label;
            }
        }

        /// <summary>
        /// Display-only field for the computed pattern width; it is disabled, so only the overlap
        /// and loop count handlers change it.
        /// </summary>
        private NumericUpDown _imageWidth_Control = null;
        public NumericUpDown ImageWidth_Control
        {
            get
            {
                if (_imageWidth_Control == null)
                {
                    _imageWidth_Control = new NumericUpDown();
                    _imageWidth_Control.TextAlign = HorizontalAlignment.Center;
                    _imageWidth_Control.Enabled = false;
                    // The range is set to the full Int32 span so a converted width within that
                    // span, in any unit, is inside the control's bounds.
                    _imageWidth_Control.Minimum = Int32.MinValue;
                    _imageWidth_Control.Maximum = Int32.MaxValue;
                    // Two decimal places keep fractional widths, for example a width in inches
                    // after conversion from millimetres.
                    _imageWidth_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Control);
                    // The first value shown is computed from the settings stored in the
                    // configuration when the control is created.
                    Single width_mm = DataProcessPatternDLL.Mechanical_HACV_JobWidth_mm_Get();
                    StaticHelper.NumericUpDown_SetValue(_imageWidth_Control, (Decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm));
                }
                return _imageWidth_Control;
            }
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Releases the designer components container when disposing, then lets the base control
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only creates the components container and sets a default AutoScaleMode, which Initialize
        /// later replaces with None.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion



        /// <summary>
        /// Backing field for the lazily created logger.
        /// </summary>
        private ILog _log = null;
    }
}
