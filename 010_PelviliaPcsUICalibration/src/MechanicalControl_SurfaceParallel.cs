/*
 * Shows the surface-parallel mechanical calibration settings as a two-column grid: a speed choice,
 * an X resolution choice, a loop count, a read-only job width, and an apply/print button control.
 * Each control is built by its property getter the first time it is read, and Initialize_Layout
 * does that reading. Each editor is first filled from GlobalConfigDLL and only then gets its
 * change handler, so filling it never writes a value back. A loop-count change stores the value in
 * the image config and then reads the job width again from DataProcessPatternDLL. The print button
 * queues the surface-parallel pattern.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Reflection;

using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Calibration;



namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class MechanicalControl_SurfaceParallel : UserControl
    {
        #region [Field.Declaration]
        /// <summary>
        /// Backing field for the log property, which creates the logger on first read.
        /// </summary>
        private ILog _log = null;
        /// <summary>
        /// Stays null until the CalibrationApplyPrintButtonControl property is first read, which
        /// also wires its print click.
        /// </summary>
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl = null;

        /// <summary>
        /// Every control field starts null and is filled by its matching property. A row that
        /// Initialize_Layout leaves out keeps its field null unless some other code reads the
        /// property.
        /// </summary>
        private Label _xResolution_Label = null;
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _xResolution_Control = null;
        private Label _speed_Label = null;
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _speed_Control = null;
        private Label _loopCount_Label = null;
        private NumericUpDown _loopCount_Control = null;
        private Label _imageWidth_Label = null;
        private NumericUpDown _imageWidth_Control = null;
        #endregion

        #region [Constructor.Method]
        public MechanicalControl_SurfaceParallel()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, so its AutoScaleMode.None and the global font
            // replace the designer's Font scaling setting.
            this.Initialize();

        }//MechanicalControl_SurfaceParallel()
        #endregion


        #region [Private.Property]
        /// <summary>
        /// Creates the logger on first read, named after the full name of the declaring type, and
        /// caches it in _log.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(name);
                }
                return this._log;
            }
        }//log
        #endregion

        #region [Private.Method]
        private void Initialize()
        {
            this.Load += this.MechanicalControl_SurfaceParallel_Load;
            this.Disposed += this.MechanicalControl_SurfaceParallel_Disposed;

            // Scale mode and font are fixed before Initialize_Layout, so the grid's preferred size
            // is computed with the global font and WinForms does not rescale it later.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            //
            this.Initialize_Layout();
        }//Initialize()
        #endregion

        private void MechanicalControl_SurfaceParallel_Disposed(object sender, EventArgs e)
        {

        }//MechanicalControl_SurfaceParallel_Disposed(...)
        private void MechanicalControl_SurfaceParallel_Load(object sender, EventArgs e)
        {

        }//MechanicalControl_SurfaceParallel_Load(...)

        #region [Method]

        /// <summary>
        /// Cells are attached to the two-column grid in label/editor pairs, so each label sits
        /// beside its editor. Assigning a GridData's Layout reads the property, which builds the
        /// control.
        /// </summary>
        private void Initialize_Layout()
        {
            var gridLayout = new GridLayout(this, 2);
            gridLayout.SetMargins(0, 0, 0, 0);
            gridLayout.SetSpacing(4, 4);
            //

            EPrintSpeedMode[] speedModes = GlobalConfigDLL.Mechanical_SurfaceParallel_PrintSpeedList_Get();
            // The speed row is added only when the config offers two or more modes. With a null
            // list, or a list of zero or one entries, there is nothing to choose, and the row and
            // its controls are never created here.
            if (speedModes != null && speedModes.Length > 1)
            {
                var gpControl_speed = new GridData(this.Speed_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                gpControl_speed.Layout = gridLayout;
                var gpContrSpeed = new GridData(this.Speed_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                gpContrSpeed.Layout = gridLayout;
            }

            int[] xResolutions = GlobalConfigDLL.Mechanical_SurfaceParallel_ResolutionList_Get();
            // Same rule as speed: a resolution list of length 1 omits the X resolution row
            // entirely.
            if (xResolutions != null && xResolutions.Length > 1)
            {
                var gpControl_xRes = new GridData(this.XResolution_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                gpControl_xRes.Layout = gridLayout;
                var gpContrResX = new GridData(this.XResolution_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                gpContrResX.Layout = gridLayout;
            }
            //

            var gpControl_loop = new GridData(this.LoopCount_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
            gpControl_loop.Layout = gridLayout;
            var gpContrLoopCount = new GridData(this.LoopCount_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
            gpContrLoopCount.Layout = gridLayout;
            //                        
            var gpControl_imgWidth = new GridData(this.ImageWidth_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
            gpControl_imgWidth.Layout = gridLayout;
            var gpContrImgWidth = new GridData(this.ImageWidth_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
            gpContrImgWidth.Layout = gridLayout;
            //
            var gpApplyPrint = new GridData(this.CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, true, false, 2, 1);
            gpApplyPrint.Layout = gridLayout;
            //
            this.Size = gridLayout.PreferredContainerSize;
        }//Initialize_Layout()
        #endregion

        #region [Public.Property]
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (this._calibrationApplyPrintButtonControl == null)
                {
                    // Only Button_Print's Click is wired here. The control is created once and
                    // then reused.
                    this._calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(false, true, false);
                    this._calibrationApplyPrintButtonControl.Button_Print.Click += this._button_Print_Click;
                }
                return this._calibrationApplyPrintButtonControl;
            }
        }//CalibrationApplyPrintButtonControl
        /// <summary>
        /// Asks the shared PrintQueueManager to print the surface-parallel pattern. The settings
        /// already written by the editors' handlers are what that print uses.
        /// </summary>
        private void _button_Print_Click(object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_SurfaceParallel);
        }//_button_Print_Click(...)

        public Label XResolution_Label
        {
            get
            {
                if (this._xResolution_Label == null)
                {
                    this._xResolution_Label = new Label();
                    // The text is set before SetFont_AdjustControlSize, so the size adjustment
                    // accounts for the final text.
                    this._xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(X)";
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Label);
                }
                return this._xResolution_Label;
            }
        }//XResolution_Label
        /// <summary>
        /// DropDownList blocks free typing, so SelectedItem can only be one of the listed boxed
        /// ints or nothing.
        /// </summary>
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx XResolution_Control
        {
            get
            {
                if (this._xResolution_Control == null)
                {
                    this._xResolution_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    this._xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    //
                    int[] barcode2D_Resolutions = GlobalConfigDLL.Mechanical_SurfaceParallel_ResolutionList_Get();
                    // The items are boxed ints in the order the config returns them.
                    foreach (var r in barcode2D_Resolutions)
                    {
                        this._xResolution_Control.Items.Add(r);
                    }
                    // The stored resolution is matched by boxed int equality, so a stored 600
                    // selects a listed 600. The change handler is attached only after this, so
                    // this initial selection is not written back.
                    this._xResolution_Control.SelectedItem = GlobalConfigDLL.Mechanical_SurfaceParallel_Resolution_Get();
                    //                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Control);
                    //
                    this._xResolution_Control.SelectedValueChanged += this._xResolutionControl_SelectedValueChanged;
                }
                return this._xResolution_Control;
            }
        }//XResolution_Control
        /// <summary>
        /// Writes the new selection straight back to the global configuration.
        /// </summary>
        private void _xResolutionControl_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.Mechanical_SurfaceParallel_Resolution_Set(this.XResolution);
        }
        /// <summary>
        /// Unboxes the selected item to int. Reading this property builds the combo if it does not
        /// exist yet.
        /// </summary>
        public int XResolution
        {
            get { return (int)this.XResolution_Control.SelectedItem; }
        }//XResolution
        //
        public Label Speed_Label
        {
            get
            {
                if (this._speed_Label == null)
                {
                    this._speed_Label = new Label();
                    // Localized label text. It is sized after the text is set, like the other
                    // labels.
                    this._speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed);
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Label);
                }
                return this._speed_Label;
            }
        }//Speed_Label
        /// <summary>
        /// The items are Value_vs_DisplayName pairs, each holding an EPrintSpeedMode and its
        /// display string from Enum2String_PrintSpeedMode.
        /// </summary>
        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx Speed_Control
        {
            get
            {
                if (this._speed_Control == null)
                {
                    this._speed_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    this._speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    //
                    var speedModes = GlobalConfigDLL.Mechanical_SurfaceParallel_PrintSpeedList_Get();
                    // A null list leaves the combo empty instead of failing.
                    if (speedModes != null)
                    {
                        foreach (var mode in speedModes)
                        {
                            var obj = new Value_vs_DisplayName(mode, StaticHelper_Pcs.Enum2String_PrintSpeedMode(mode));
                            this._speed_Control.Items.Add(obj);
                        }
                    }
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Control);
                    //
                    if (this._speed_Control.Items.Count > 0)
                    {
                        // The current speed is read and selected only when there are items to
                        // select from.
                        EPrintSpeedMode speed = GlobalConfigDLL.Mechanical_SurfaceParallel_PrintSpeed_Get();
                        // A newly built pair is assigned, so whether it becomes selected depends
                        // on how Value_vs_DisplayName compares with the listed pairs. The handler
                        // is attached afterwards, so this does not write back.
                        this._speed_Control.SelectedItem = new Value_vs_DisplayName(speed, StaticHelper_Pcs.Enum2String_PrintSpeedMode(speed));
                    }
                    //
                    this._speed_Control.SelectedValueChanged += this._speedControl_SelectedValueChanged;
                }
                return this._speed_Control;
            }
        }//Speed_Control
        private void _speedControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // Takes the enum out of the selected pair and casts it to EPrintSpeedMode before
            // storing it.
            var obj = this.Speed_Control.SelectedItem as Value_vs_DisplayName;
            GlobalConfigDLL.Mechanical_SurfaceParallel_PrintSpeed_Set((EPrintSpeedMode)(obj.Value));
        }

        //        
        public Label LoopCount_Label
        {
            get
            {
                if (this._loopCount_Label == null)
                {
                    this._loopCount_Label = new Label();
                    // Localized label text for the loop count.
                    this._loopCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Loop_Count);
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Label);
                }
                return this._loopCount_Label;
            }
        }//LoopCount_Label
        public NumericUpDown LoopCount_Control
        {
            get
            {
                if (this._loopCount_Control == null)
                {
                    this._loopCount_Control = new NumericUpDown();
                    this._loopCount_Control.TextAlign = HorizontalAlignment.Center;
                    // Limits the value to whole numbers from 1 to 9999. DecimalPlaces 0 keeps it
                    // integral for the int cast in the change handler.
                    this._loopCount_Control.Minimum = (decimal)(1);
                    this._loopCount_Control.Maximum = (decimal)(9999);
                    this._loopCount_Control.DecimalPlaces = 0;
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Control);
                    //
                    StaticHelper.NumericUpDown_SetValue(this._loopCount_Control,
                                                        GlobalConfigDLL.Mechanical_SurfaceParallel_ImageConfig_Get().loopCount);
                    //
                    this._loopCount_Control.ValueChanged += this._loopCount_Control_ValueChanged;
                }
                return this._loopCount_Control;
            }
        }//LoopCount_Control
        /// <summary>
        /// Reads the whole image config struct, changes only loopCount, and writes it back by ref,
        /// so the other fields keep their values. Example: the user enters 3, so loopCount becomes
        /// 3 and the width box is refreshed.
        /// </summary>
        private void _loopCount_Control_ValueChanged(object sender, EventArgs e)
        {
            var obj = GlobalConfigDLL.Mechanical_SurfaceParallel_ImageConfig_Get();
            obj.loopCount = (int)(this.LoopCount_Control.Value);
            GlobalConfigDLL.Mechanical_SurfaceParallel_ImageConfig_Set(ref obj);
            //
            float width_mm = DataProcessPatternDLL.Mechanical_SurfaceParallel_JobWidth_mm_Get();
            // Converts millimetres to the current length unit, then to decimal for the
            // NumericUpDown.
            StaticHelper.NumericUpDown_SetValue(this.ImageWidth_Control, (decimal)(LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm)));
        }//_loopCount_Control_ValueChanged(...)

        #region [11]
        public Label ImageWidth_Label
        {
            get
            {
                if (this._imageWidth_Label == null)
                {
                    this._imageWidth_Label = new Label();
                    // The unit abbreviation is fixed when the label is first built. A later change
                    // of length unit does not update this text.
                    this._imageWidth_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width)
                                                        + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Label);
                }
                return this._imageWidth_Label;
            }
        }//ImageWidth_Label
        public NumericUpDown ImageWidth_Control
        {
            get
            {
                if (this._imageWidth_Control == null)
                {
                    this._imageWidth_Control = new NumericUpDown();
                    this._imageWidth_Control.TextAlign = HorizontalAlignment.Center;
                    // Disabled, so the box is display-only. It changes only when it is created and
                    // after a loop-count change.
                    this._imageWidth_Control.Enabled = false;
                    // The full Int32 range keeps the converted width from being refused by range
                    // limits. Two decimal places show values such as 12.35.
                    this._imageWidth_Control.Minimum = (decimal)Int32.MinValue;
                    this._imageWidth_Control.Maximum = (decimal)Int32.MaxValue;
                    this._imageWidth_Control.DecimalPlaces = 2;
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_imageWidth_Control);
                    //
                    float width_mm = DataProcessPatternDLL.Mechanical_SurfaceParallel_JobWidth_mm_Get();
                    StaticHelper.NumericUpDown_SetValue(this._imageWidth_Control, (decimal)(LengthUnitHelper.Millimeter_2_CurrentUnitValue(width_mm)));
                }
                return this._imageWidth_Control;
            }
        }//ImageWidth_Control
        #endregion

        #endregion
    }//MechanicalControl_SurfaceParallel
}
