/*
 * Builds a Windows Forms panel for the horizontal head alignment calibration pattern: each head
 * line gets a labelled head selector, and the pattern's loop count and the resulting image width
 * are shown beneath, followed by a print button. The constructor runs InitializeComponent and then
 * Initialize, which hooks events, sets the font and builds a two-column grid layout. The grid
 * reads each child through a property that creates it lazily, so each control is made, filled from
 * the stored configuration and wired the first time it is read. Edits go straight back out: the
 * head, loop count, overlap, resolution and speed handlers write to the global configuration or to
 * the pattern parameters as soon as a value changes, and the print button queues the pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class MechanicalControl_HeadAlignmentH:UserControl
    {
        /**@brief 日志*/
        private log4net.ILog _log = null;

        /**@brief 标准打印与应用Button控件*/
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl = null;

        /**@brief XResolution_Label*/
        private Label _xResolution_Label = null;

        /**@brief XResolution_Control*/
        private ComboBoxEx _xResolution_Control = null;

        /**@brief Speed_Label*/
        private Label _speed_Label = null;

        /**@brief Speed_Control*/
        private ComboBoxEx _speed_Control = null;

        /**@brief OverlapPercent_Label*/
        private Label _overlapPercent_Label = null;

        /**@brief OverlapPercent_Control*/
        private NumericUpDown _overlapPercent_Control = null;

        /**@brief LoopCount_Label*/
        private Label _loopCount_Label = null;

        /**@brief LoopCount_Control*/
        private NumericUpDown _loopCount_Control = null;

        /**@brief ImageWidth_Label*/
        private Label _imageWidth_Label = null;

        /**@brief ImageWidth_Control*/
        private NumericUpDown _imageWidth_Control = null;

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;

        /**@brief 构造函数*/
        public MechanicalControl_HeadAlignmentH()
        {
            // InitializeComponent sets AutoScaleMode to Font and Initialize then sets it to None,
            // so the assignment in Initialize is the one that holds.
            InitializeComponent();  
          
            // Builds the whole layout here, so every control placed in the grid already exists and
            // holds its stored value when the constructor returns.
            Initialize();
        }

        /**@brief 日志*/
        private log4net.ILog log
        {
            get
            {
                if (this._log == null)
                {
                    // GetCurrentMethod is this getter, whose declaring type is this class, so the
                    // logger is named after the class's full name; it is fetched once and then
                    // cached in _log.
                    string loggerName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = log4net.LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        #region 初始化

        /**@brief 初始化*/
        private void Initialize()
        {
            this.Load += MechanicalControl_HeadAlignmentH_Load;
            this.Disposed += MechanicalControl_HeadAlignmentH_Disposed;

            // Automatic scaling is turned off because each control below is sized by
            // SetFont_AdjustControlSize against GlobalOption's font, and that size should not be
            // scaled again.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /**@brief Disposed事件处理 */
        private void MechanicalControl_HeadAlignmentH_Disposed(object sender, EventArgs e)
        {

        }

        /**@brief 加载 */
        private void MechanicalControl_HeadAlignmentH_Load(object sender, EventArgs e)
        {

        }

        /**@brief create_LineLabel*/
        private Label Create_LineLabel(int lineIndex)
        {
            // Example: lineIndex 0 gives the localized Head and No words and "1" joined by
            // StringConnect, then a comma, then the localized Print and Column words joined the
            // same way; the label is then resized to fit its text.
            Label lB = new Label();

            {/**@brief 设置标签的内容，再根据内容调整控件的大小*/
                List<string> param = new List<string>();

                param.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head));
                param.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ESRI_NO));
                param.Add((lineIndex+1).ToString());
                string headText = LanguageResource.StringConnect(param);

                param.Clear();

                param.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
                param.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ESRI_Column));

                lB.Text = headText + "," + LanguageResource.StringConnect(param);

                GlobalOption.Instance.SetFont_AdjustControlSize(lB);
            }

            return lB;
        }

        /**@brief 初始化布局*/
        private void Initialize_Layout()
        {
            #region 创建所需对象
            Control progressGross_Cortrol = this;
            // Children are placed in the order their GridData is attached to this layout, two per
            // row, so each label below is followed by its control on the same row.
            GridLayout progressGross_Layout = new GridLayout(progressGross_Cortrol,2);
            progressGross_Layout.SetMargins(0, 0, 0, 0);
            progressGross_Layout.SetSpacing(4, 4);
            #endregion

            #region 头部 通道一一打印列
            // One row for each head line the configuration reports; with zero lines no rows are
            // added and the grid starts with the loop count row.
            int lineCount = GlobalConfigDLL.HeadLayoutInfo_LineCount_Get();
            for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                GridData progressGross_Layout_data_lineLabel = new GridData(Create_LineLabel(lineIndex));
                progressGross_Layout_data_lineLabel.Layout = progressGross_Layout;

                // The selector starts on the base head stored for this line, and its change event
                // writes the new choice back under the same line index.
                int headIndex = GlobalConfigDLL.Mechanical_HACH_BaseHeadIndex_Get(lineIndex);
                HeadLayoutLineHeadSelectControl cmb = new HeadLayoutLineHeadSelectControl(lineIndex, headIndex);
                cmb.Event_SelectedHeadIndex_Changed += lineControl_Event_SelectedHeadIndex_Changed;

                GridData progressGross_Layout_data_control = new GridData(cmb, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
                progressGross_Layout_data_control.Layout = progressGross_Layout;
            }
            #endregion

            #region LoopCount
            {/**@brief LoopCount_Label*/
                // Reading LoopCount_Label and LoopCount_Control here is what creates them and
                // loads the stored loop count.
                GridData progressGross_Layout_data_loopCount_Label = new GridData(LoopCount_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
                progressGross_Layout_data_loopCount_Label.Layout = progressGross_Layout;
            }
            {/**@brief LoopCount_Control*/
                GridData progressGross_Layout_data_LoopCount_Control = new GridData(LoopCount_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
                progressGross_Layout_data_LoopCount_Control.Layout = progressGross_Layout;
            }
            #endregion

            #region Image宽
            {/**@brief ImageWidth_Label*/
                GridData progressGross_Layout_data_imageWidth_Label = new GridData(ImageWidth_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
                progressGross_Layout_data_imageWidth_Label.Layout = progressGross_Layout;
            }
            {/**@brief ImageWidth_Control*/
                // The width control is created here with the current job width; later loop count
                // changes refresh it through the loop count handler.
                GridData progressGross_Layout_data_imageWidth_Control = new GridData(ImageWidth_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
                progressGross_Layout_data_imageWidth_Control.Layout = progressGross_Layout;
            }
            #endregion

            #region
            {/**@brief StandardPrnBtn*/
                // The apply and print button control is attached last, centred, after all the
                // label and control pairs.
                GridData progressGross_Layout_data_standardPrnBtn = new GridData(CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                progressGross_Layout_data_standardPrnBtn.Layout = progressGross_Layout;
            }
            #endregion

            // The control takes the grid's preferred size, so each added head line makes the panel
            // taller.
            this.Size = progressGross_Layout.PreferredContainerSize;

        }

        private void lineControl_Event_SelectedHeadIndex_Changed(object sender, EventArgs e)
        {
            // The sender is the selector that raised the event, and its LineIndex decides which
            // line's base head is stored, so each row updates only its own line.
            HeadLayoutLineHeadSelectControl sc = sender as HeadLayoutLineHeadSelectControl;
            GlobalConfigDLL.Mechanical_HACH_BaseHeadIndex_Set(sc.LineIndex, sc.SelectedHeadIndex);
        }

        /**@brief 标准打印与应用Button控件*/
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (this._calibrationApplyPrintButtonControl == null)
                {
                    // The Print click is wired when the control is created, so it is attached once
                    // no matter how often the property is read.
                    this._calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(false, true, false);
                    this._calibrationApplyPrintButtonControl.Button_Print.Click += this._button_Print_Click;
                }
                return this._calibrationApplyPrintButtonControl;
            }
        }

        /**@ Button_Print Button_Print_Click*/
        private void _button_Print_Click(object sender, EventArgs e)
        {
            // Passes no values of its own; the settings edited in this panel are those the change
            // handlers have already written to the configuration.
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_HeadAlignmentH);
        }

        /**@brief XResolution_Label*/
        public Label XResolution_Label
        {
            get
            {
                if (_xResolution_Label == null)
                {
                    _xResolution_Label = new Label();
                    // The text is the localized resolution word with "(X)" appended, and the label
                    // is then resized to fit it.
                    _xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution)+"(X)";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Label);
                }
                return _xResolution_Label;
            }
        }

        /**@brief XResolution_Control _xResolutionControl_SelectedValueChanged*/
        private ComboBoxEx XResolution_Control
        {
            get
            {
                if (_xResolution_Control == null)
                {
                    _xResolution_Control = new ComboBoxEx();
                    _xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Items are the supported X resolutions, added as boxed ints in the order the
                    // configuration returns them.
                    int[] supportList = GlobalConfigDLL.XJobResolution_SupportList_Get();
                    foreach (int support in supportList)
                    {
                        _xResolution_Control.Items.Add(support);
                    }

                    {/**@brief 默认为最小值*/
                        int values = GlobalConfigDLL.XPrinterResolution_Min_Get();
                        // SelectedItem matches a boxed int by value, so the minimum printer
                        // resolution is selected only if it is one of the supported items;
                        // otherwise nothing is selected.
                        _xResolution_Control.SelectedItem = values;
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Control);

                    // Subscribed after the default is chosen, so setting the initial selection
                    // does not push a resolution to the pattern config.
                    _xResolution_Control.SelectedValueChanged += _xResolutionControl_SelectedValueChanged;
                }
                return _xResolution_Control;
            }
        }

        /**@brief _xResolution_Control选择改变*/
        private void _xResolutionControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // Sends the chosen resolution to the calibration pattern parameters on every selection
            // change.
            PrepareParamHelper.XResolution_2_CaliPatternConfig(XResolution);
        }

        /**@brief 获取 分辨率*/
        public int XResolution
        {
            // Unboxes the selected item as an int, so a selection must exist when this is read.
            get { return (int)XResolution_Control.SelectedItem; }
        }

        /**@brief Speed_Label*/
        public Label Speed_Label
        {
            get
            {
                if (_speed_Label == null)
                {
                    _speed_Label = new Label();
                    _speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Label);
                }
                return _speed_Label;
            }
        }

        /**@brief Speed_Control _speedControl_SelectedValueChanged*/
        private ComboBoxEx Speed_Control
        {
            get
            {
                if (_speed_Control == null)
                {
                    _speed_Control = new ComboBoxEx();
                    _speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    EPrintSpeedMode curSpeedMode = default(EPrintSpeedMode);

                    // Three entries in the order High, Middle (shown as Normal) and Low, each
                    // pairing the enum value with its localized name.
                    curSpeedMode = EPrintSpeedMode.High;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(curSpeedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High)));

                    curSpeedMode = EPrintSpeedMode.Middle;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(curSpeedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Normal)));

                    curSpeedMode = EPrintSpeedMode.Low;
                    _speed_Control.Items.Add(new Value_vs_DisplayName(curSpeedMode, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low)));


                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Control);


                    {/**@brief 默认值*/

                        SCaliParam_Horizontal curParam = new SCaliParam_Horizontal();
                        // The default is the speed mode in the stored horizontal calibration
                        // parameters, wrapped with an empty display name for the selection lookup.
                        GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref curParam);
                        _speed_Control.SelectedItem = new Value_vs_DisplayName(curParam.speedMode, "");

                    }

                    // Hooked after the default is set, so loading the stored mode does not send a
                    // speed to the pattern config.
                    _speed_Control.SelectedValueChanged += _speedControl_SelectedValueChanged;
                }
                return _speed_Control;
            }
        }

        /**@brief _speedControl_SelectedValueChanged*/
        private void _speedControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // Maps the selected item back to its speed mode and asks the configuration for that
            // mode's speed value; the pattern parameters receive this value, not the mode.
            EPrintSpeedMode curMode = (EPrintSpeedMode)(Speed_Control.SelectedItem as Value_vs_DisplayName).Value;
            int speedValue = GlobalConfigDLL.SpeedValue_Selected_Get(curMode);
            PrepareParamHelper.XSpeed_2_CaliPatternConfig(speedValue);

        }

        /**@brief OverlapPercent_Label*/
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

        /**@brief OverlapPercent_Control*/
        public NumericUpDown OverlapPercent_Control
        {
            get
            {
                if (_overlapPercent_Control == null)
                {
                    _overlapPercent_Control = new NumericUpDown();
                    _overlapPercent_Control.TextAlign = HorizontalAlignment.Center;
                    // Accepts whole percentages from 0 to 100.
                    _overlapPercent_Control.Minimum = 0;
                    _overlapPercent_Control.Maximum = 100;
                    _overlapPercent_Control.DecimalPlaces = 0;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_overlapPercent_Control);

                    {/**@brief 默认值*/
                        SHeadVertical_Image image = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
                        // The stored overlap is loaded before ValueChanged is hooked, so showing
                        // it does not write it back.
                        StaticHelper.NumericUpDown_SetValue(_overlapPercent_Control, (decimal)image.overlapPercent);
                    }

                    _overlapPercent_Control.ValueChanged += _overlapPercent_Control_ValueChanged;

                }
                return _overlapPercent_Control;
            }
        }

        /**@brief  OverlapPercent_Control_ValueChanged*/
        private void _overlapPercent_Control_ValueChanged(object sender, EventArgs e)
        {
            // Reads, modifies and writes back the whole head vertical image config, so only
            // overlapPercent changes and every other field keeps its stored value.
            SHeadVertical_Image image = GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Get();
            image.overlapPercent = (int)OverlapPercent_Control.Value;
            GlobalConfigDLL.Mechanical_HeadVertical_ImageConfig_Set(ref image);
        }

        /**@brief LoopCount_Label*/
        public Label LoopCount_Label
        {
            get
            {
                if (_loopCount_Label == null)
                 {
                    _loopCount_Label = new Label();
                    _loopCount_Label.Text =FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Loop_Count);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Label);
                }
                return _loopCount_Label;
            }
        }

        /**@brief LoopCount_Control _loopCount_Control_ValueChanged*/
        public NumericUpDown LoopCount_Control
        {
            get
            {
                if (_loopCount_Control == null)
                {
                    _loopCount_Control = new NumericUpDown();
                    _loopCount_Control.TextAlign = HorizontalAlignment.Center;
                    // Accepts whole numbers from 1 to 9999.
                    _loopCount_Control.Minimum = 1;
                    _loopCount_Control.Maximum = 9999;
                    _loopCount_Control.DecimalPlaces = 0;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Control);

                    {/**@brief 默认值*/
                        SHACH_Image image = GlobalConfigDLL.Mechanical_HACH_Image_Get();
                        // Loaded before ValueChanged is hooked, so the stored count is shown
                        // without being rewritten.
                        StaticHelper.NumericUpDown_SetValue(_loopCount_Control, (decimal)image.loopCount);
                    }

                    _loopCount_Control.ValueChanged += _loopCount_Control_ValueChanged;

                }
                return _loopCount_Control;
            }
        }

        /**@brief _loopCount_Control_ValueChanged*/
        void _loopCount_Control_ValueChanged(object sender, EventArgs e)
        {
            // Reads, modifies and writes back the HACH image config in the same way, changing only
            // loopCount.
            SHACH_Image value = GlobalConfigDLL.Mechanical_HACH_Image_Get();
            value.loopCount = (int)LoopCount_Control.Value;
            GlobalConfigDLL.Mechanical_HACH_Image_Set(ref value);

            {/**@brief 更新打印宽度*/
                // The new count is stored before the job width is read, so a width that depends on
                // the stored count reflects the change. The millimetre value is then converted to
                // the current length unit; for example, 25.4 mm would show as 1.00 if that unit is
                // inches.
                float width_Millimeter = DataProcessPatternDLL.Mechanical_HACH_JobWidth_mm_Get();
                StaticHelper.NumericUpDown_SetValue(ImageWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_Millimeter));
            }

        }

        /**@brief ImageWidth_Label*/
        public Label ImageWidth_Label
        {
            get
            {
                if (_imageWidth_Label == null)
                {
                    _imageWidth_Label = new Label();
                    // The unit abbreviation is read once, when the label is created, so the label
                    // keeps that unit even if the current length unit changes later.
                    _imageWidth_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";

                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Label);
                }
                return _imageWidth_Label;
            }
        }

        /**@brief ImageWidth_Control*/
        public NumericUpDown ImageWidth_Control
        {
            get
            {
                if (_imageWidth_Control == null)
                {
                    _imageWidth_Control = new NumericUpDown();
                    _imageWidth_Control.TextAlign = HorizontalAlignment.Center;
                    // Disabled because the width is only shown, taken from the pattern data and
                    // never typed in; the int-wide limits accept any converted width, and it is
                    // shown to two decimals.
                    _imageWidth_Control.Enabled = false;
                    _imageWidth_Control.Minimum = int.MinValue;
                    _imageWidth_Control.Maximum = int.MaxValue;
                    _imageWidth_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Control);

                    {/**@brief 更新打印宽度*/
                        // Sets the initial width from the same job-width query that the loop count
                        // handler repeats after each change.
                        float width_Millimeter = DataProcessPatternDLL.Mechanical_HACH_JobWidth_mm_Get();
                        StaticHelper.NumericUpDown_SetValue(_imageWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_Millimeter));
                    }
                }
                return _imageWidth_Control;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the child controls are disposed by
            // the base call.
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
    }
}
