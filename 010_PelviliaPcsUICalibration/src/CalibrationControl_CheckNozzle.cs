/*
 * A WinForms panel that edits the nozzle-check calibration parameters and sends the nozzle-check
 * pattern to the print queue. Each child control is built lazily by its property getter the first
 * time Initialize_Layout touches it. Each spinner starts from the parameter block read through
 * GlobalConfigDLL, and on every change it reads the whole block, updates its one field and writes
 * the block back. Line width is shown in the current length unit but stored in millimetres. The
 * speed row starts hidden and appears only after a Ctrl+double-click on the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationControl_CheckNozzle : UserControl
    {
        private IContainer components = null;

        private ILog _log = null;
        /// <summary>
        /// Created on first access and named after the declaring type, which is found by reflection
        /// on the getter itself.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null) { string objName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(objName); }
                return _log;
            }
        }

        public CalibrationControl_CheckNozzle()
        {
            InitializeComponent();
            // InitializeComponent must run first, because Initialize then replaces the
            // AutoScaleMode it sets and builds the layout on top of it.
            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            // This replaces the Font scaling turned on in InitializeComponent, so automatic
            // scaling does not change the size that Initialize_Layout sets.
            AutoScaleMode = AutoScaleMode.None;
            this.Load += new EventHandler(CalibrationControl_CheckNozzle_Load);
            this.Disposed += new EventHandler(CalibrationControl_CheckNozzle_Disposed);

            this.MouseDoubleClick += new MouseEventHandler(CalibrationControl_CheckNozzle_MouseDoubleClick);
            this.Click += new EventHandler(CalibrationControl_CheckNozzle_Click);

            // Every control getter is first reached here, so this is where the controls are
            // created and read their starting values from the config.
            Initialize_Layout();
        }

        void CalibrationControl_CheckNozzle_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only Ctrl plus a double-click reveals the speed row. No code in this class hides it
        /// again.
        /// </summary>
        void CalibrationControl_CheckNozzle_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                PrintSpeed_Control.Visible = true;
                PrintSpeed_Label.Visible = true;
            }
        }

        /// <summary>
        /// Removing handlers with new delegate instances works because delegates to the same method
        /// on the same target compare equal.
        /// </summary>
        void CalibrationControl_CheckNozzle_Disposed(object sender, EventArgs e)
        {
            Load -= new EventHandler(CalibrationControl_CheckNozzle_Load);
            Disposed -= new EventHandler(CalibrationControl_CheckNozzle_Disposed);
        }

        void CalibrationControl_CheckNozzle_Load(object sender, EventArgs e)
        {
            
        }

        private void Initialize_Layout()
        {
            // Each GridData registers its control with the grid through its Layout setter, so the
            // objects need not be stored. The order of these statements sets the order in which
            // controls enter the two-column grid.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);

            new GridData(PrintSpeed_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(PrintSpeed_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            
            new GridData(LineWidth_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(LineWidth_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };

            new GridData(LoopCount_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(LoopCount_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };

            new GridData(Button_Print, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false, 2, 1) { Layout = layout };

            // The preferred size is read only after every control has been added, so any new row
            // must be registered above this line.
            Size = layout.PreferredContainerSize;
        }

        #region LineWidth_Label
        /// <summary>
        /// The localized line-width text goes through LengthUnitHelper.AddCurrentUniAbbreviation,
        /// so the label reflects the current unit rather than a fixed one.
        /// </summary>
        public Label LineWidth_Label
        {
            get
            {
                if (_lineWidth_Label == null)
                {
                    _lineWidth_Label = new System.Windows.Forms.Label();

                    // StringConnect joins a list that holds only one entry here.
                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Line_Width));
                    _lineWidth_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(list));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_lineWidth_Label);
                }
                return _lineWidth_Label;
            }
        }
        private Label _lineWidth_Label = null;

        /// <summary>
        /// The spinner allows 0 to 9999 with two decimals in the current unit. Its first value is
        /// the stored millimetre length converted into that unit.
        /// </summary>
        public NumericUpDown LineWidth_Control
        {
            get
            {
                if (_lineWidth_Control == null)
                {
                    _lineWidth_Control = new NumericUpDown();

                    _lineWidth_Control.TextAlign = HorizontalAlignment.Center;
                    _lineWidth_Control.DecimalPlaces = 2;
                    _lineWidth_Control.Minimum = 0;
                    _lineWidth_Control.Maximum = 9999;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_lineWidth_Control);

                    float lineWidth = LengthUnitHelper.Millimeter_2_CurrentUnitValue(GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get().spitOne_Len_mm);
                    // The value is seeded before ValueChanged is attached, so filling the control
                    // does not write back to the config.
                    StaticHelper.NumericUpDown_SetValue(_lineWidth_Control, (decimal)lineWidth);

                    _lineWidth_Control.ValueChanged += new EventHandler(_lineWidth_Control_ValueChanged);
                }

                return _lineWidth_Control;
            }
        }
        private NumericUpDown _lineWidth_Control = null;

        /// <summary>
        /// The displayed value goes decimal to float, then back to millimetres, and is stored in
        /// spitOne_Len_mm. The block is read fresh first, so the other fields keep whatever the
        /// config holds right now.
        /// </summary>
        void _lineWidth_Control_ValueChanged(object sender, EventArgs e)
        {
            float lineWidthMM = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)LineWidth_Control.Value);

            SCaliParam_CheckNozzle param = GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get();
            param.spitOne_Len_mm = lineWidthMM;
            // The edit reaches the config only through this Set call. Changing param alone is not
            // enough.
            GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref param);
        }
        #endregion

        #region LoopCount
        public Label LoopCount_Label
        {
            get
            {
                if (_loopCount_Label == null)
                {
                    _loopCount_Label = new System.Windows.Forms.Label();
                    _loopCount_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Loop_Count);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Label);
                }
                return _loopCount_Label;
            }
        }
        private Label _loopCount_Label = null;

        /// <summary>
        /// Loop count takes whole numbers from 1 to 9999 and is seeded from spitOne_LoopCount
        /// before its handler is attached.
        /// </summary>
        public NumericUpDown LoopCount_Control
        {
            get
            {
                if (_loopCount_Control == null)
                {
                    _loopCount_Control = new NumericUpDown();
                    _loopCount_Control.TextAlign = HorizontalAlignment.Center;
                    _loopCount_Control.Minimum = 1;
                    _loopCount_Control.Maximum = 9999;
                    _loopCount_Control.DecimalPlaces = 0;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_loopCount_Control);

                    StaticHelper.NumericUpDown_SetValue(_loopCount_Control, GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get().spitOne_LoopCount);
                    _loopCount_Control.ValueChanged += new EventHandler(_loopCount_Control_ValueChanged);
                }
                return _loopCount_Control;
            }
        }
        private NumericUpDown _loopCount_Control = null;

        /// <summary>
        /// This is the same read-modify-write as line width, with no unit conversion: the spinner
        /// value is cast to int and stored in spitOne_LoopCount.
        /// </summary>
        void _loopCount_Control_ValueChanged(object sender, EventArgs e)
        {
            SCaliParam_CheckNozzle param = GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get();
            param.spitOne_LoopCount = (int)LoopCount_Control.Value;
            GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref param);
        }
        #endregion

        #region PrintSpeed
        /// <summary>
        /// The label is hidden from creation, in step with its spinner, until the Ctrl+double-click
        /// handler shows both.
        /// </summary>
        public Label PrintSpeed_Label
        {
            get
            {
                if (_printSpeed_Label == null)
                {
                    _printSpeed_Label = new System.Windows.Forms.Label();
                    _printSpeed_Label.Visible = false;
                    _printSpeed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printSpeed_Label);
                }
                return _printSpeed_Label;
            }
        }
        private Label _printSpeed_Label = null;

        /// <summary>
        /// Speed accepts whole numbers from -9999 to 999999, so negative values are allowed. It is
        /// seeded from printSpeed while hidden, and its handler is attached after seeding.
        /// </summary>
        public NumericUpDown PrintSpeed_Control
        {
            get
            {
                if (_printSpeed_Control == null)
                {
                    _printSpeed_Control = new NumericUpDown();
                    _printSpeed_Control.Visible = false;
                    _printSpeed_Control.TextAlign = HorizontalAlignment.Center;
                    _printSpeed_Control.Minimum = -9999;
                    _printSpeed_Control.Maximum = 999999;
                    _printSpeed_Control.DecimalPlaces = 0;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printSpeed_Control);

                    StaticHelper.NumericUpDown_SetValue(_printSpeed_Control, GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get().printSpeed);
                    _printSpeed_Control.ValueChanged += new EventHandler(_printSpeed_Control_ValueChanged);
                }
                return _printSpeed_Control;
            }
        }
        private NumericUpDown _printSpeed_Control = null;

        /// <summary>
        /// Only printSpeed changes here. The other fields are written back as just read.
        /// </summary>
        void _printSpeed_Control_ValueChanged(object sender, EventArgs e)
        {
            SCaliParam_CheckNozzle param = GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Get();
            param.printSpeed = (int)PrintSpeed_Control.Value;
            GlobalConfigDLL.CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref param);
        }
        #endregion



        #region Button_Print
        public Button Button_Print
        {
            get
            {
                if (_button_Print == null)
                {
                    _button_Print = new Button();
                    _button_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Print);
                    _button_Print.Click += new EventHandler(_button_Print_Click);
                }
                return _button_Print;
            }
        }
        private Button _button_Print = null;

        /// <summary>
        /// No parameters are passed here. The spinner values reach the config only through their
        /// ValueChanged handlers, which run as each value changes.
        /// </summary>
        void _button_Print_Click(object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle);
        }
        #endregion


        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Only the designer container is disposed here. Base disposal runs in every case,
        /// including when disposing is false.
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
        /// The Font scaling set here is replaced with None by Initialize right after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
