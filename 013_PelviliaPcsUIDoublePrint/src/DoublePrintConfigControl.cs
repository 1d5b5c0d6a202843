/*
 * Lets the user adjust four stored offsets (horizontal, vertical, left, right) and a scale mode,
 * all held on the DoublePrintConfig_Serialize singleton. Each child control is created lazily by
 * its property getter, and Initialize_Layout reads every getter, so the whole panel exists once
 * the constructor returns. The user edits pending per-axis deltas in the NumericUpDown boxes, and
 * the plus and minus buttons step them by the singleton's StepValue. Nothing is written until
 * Apply, which adds each delta to its stored total, zeroes the deltas, refreshes the read-only
 * total boxes and raises Event_Apply. The scale radio buttons write ScaleMode to the singleton as
 * soon as one is checked, without waiting for Apply.
 */
#region Using
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Config.Global;
#endregion
namespace Pelvilia.Pcs.UI.DoublePrint
{
    public class DoublePrintConfigControl : UserControl
    {
        /// <summary>
        /// Backing field for the log property; it stays null until log is first read.
        /// </summary>
        private log4net.ILog _log;

        #region Field
        /// <summary>
        /// Backing fields for the child controls. Each stays null until its public property is
        /// first read; that getter then creates, configures and caches the control, so later reads
        /// return the same instance.
        /// </summary>
        private Button _button_Reset;
        private Button _button_Apply;
        private RadioButton _unitScale_10;
        private RadioButton _unitScale_1;
        private RadioButton _unitScale_0_Dot_1;
        private Label _unit_Label;
        private Label _horizontal_Label;
        private NumericUpDown _horizontal_Control;
        private TextBox _horizontal_ALL;
        private Button _horizontal_Add;
        private Button _horizontal_Remove;
        private Label _vertical_Label;
        private NumericUpDown _vertical_Control;
        private TextBox _vertical_ALL;
        private Button _vertical_Add;
        private Button _vertical_Remove;
        private Label _left_Label;
        private NumericUpDown _left_Control;
        private TextBox _left_ALL;
        private Button _left_Add;
        private Button _left_Remove;
        private Label _right_Label;
        private NumericUpDown _right_Control;
        private TextBox _right_ALL;
        private Button _right_Add;
        private Button _right_Remove;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before Initialize. It sets AutoScaleMode to Font, and
        /// Initialize then changes it to None; swapping the two calls would leave font-based
        /// autoscaling active over the size computed by the grid layout.
        /// </summary>
        public DoublePrintConfigControl()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Property
        /// <summary>
        /// Creates the logger on first read and caches it. GetCurrentMethod inside this getter
        /// returns the getter itself, whose DeclaringType is this class, so the logger is named
        /// after DoublePrintConfigControl.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (null == _log)
                {
                    string strClass = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(strClass);
                }
                return _log;
            }
        }
        #endregion

        #region
        #region
        private void Initialize()
        {
            // Autoscaling is turned off because sizes come from the grid layout and
            // SetFont_AdjustControlSize. The font is taken from the shared GlobalOption instead of
            // being inherited from the parent.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            // The total boxes are filled on Load rather than in the constructor, so they show the
            // singleton values as they stand when the control first loads.
            this.Load += new System.EventHandler(this.DoublePrintConfigControl_Load);
            this.Disposed += new System.EventHandler(this.DoublePrintConfigControl_Disposed);

            Initialize_Layout();

        }

        private void DoublePrintConfigControl_Disposed(object sender, EventArgs e)
        {

        }

        private void DoublePrintConfigControl_Load(object sender, EventArgs e)
        {
            this.UpdateValue2ControlALL();
        }
        #endregion 

        #region Layout
        /// <summary>
        /// Builds a five-column grid. The first row holds the unit label and the three scale radio
        /// buttons. Each of the four axis rows holds a label, a total box, a delta box, and plus
        /// and minus buttons. The last row holds an empty spacer, Reset and Apply. Reading each
        /// property here is also what creates that control, so every child comes into existence in
        /// this method.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 5);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);

            //Layout data 
            new GridData(Unit_Label,           GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(UnitScale_0_Dot_1,    GridLayoutHAlignment.Left,   GridLayoutVAlignment.Center).Layout = layout;
            new GridData(UnitScale_1,          GridLayoutHAlignment.Left,   GridLayoutVAlignment.Center).Layout = layout;
            // The trailing 2, 1 arguments let this button take two cells. The unit row then uses
            // all five columns, and the horizontal row starts on a fresh line.
            new GridData(UnitScale_10,         GridLayoutHAlignment.Left,   GridLayoutVAlignment.Center, false, false, 2, 1).Layout = layout;
            
            new GridData(Horizontal_Label,     GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Horizontal_ALL,       GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Horizontal_Control,   GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Horizontal_Add,       GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Horizontal_Remove,    GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            new GridData(Vertical_Label,       GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Vertical_ALL,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Vertical_Control,     GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Vertical_Add,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Vertical_Remove,      GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            new GridData(Left_Label,           GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Left_ALL,             GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Left_Control,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Left_Add,             GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Left_Remove,          GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            new GridData(Right_Label,          GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Right_ALL,            GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Right_Control,        GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Right_Add,            GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Right_Remove,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            // A blank Label spanning three cells pushes Reset and Apply into the last two columns
            // of the bottom row.
            new GridData(new Label(),          GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false, 3, 1).Layout = layout;
            new GridData(Button_Reset,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Button_Apply,         GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            // The size is read only after every control has been placed, so the preferred size
            // covers all six rows.
            this.Size = layout.PreferredContainerSize;
            return;
        }
        #endregion

        #region Button_Reset 
        /// <summary>
        /// Created on first read, with text fetched from FirstConfigDLL by EStringResourceId.Reset
        /// and size adjusted to the global font.
        /// </summary>
        public Button Button_Reset
        {
            get
            {
                if (null == _button_Reset)
                {
                    this._button_Reset = new Button();
                    this._button_Reset.Click += new System.EventHandler(this._button_Reset_Click);
                    this._button_Reset.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Reset);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Reset);
                }
                return _button_Reset; 
            }
        }
        private void _button_Reset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Sets only the four pending deltas back to zero. The totals stored on the singleton and
        /// shown in the ALL boxes are untouched, so Reset discards adjustments that have not been
        /// applied yet.
        /// </summary>
        private void Reset()
        {
            StaticHelper.NumericUpDown_SetValue(this.Horizontal_Control, 0);
            StaticHelper.NumericUpDown_SetValue(this.Vertical_Control, 0);
            StaticHelper.NumericUpDown_SetValue(this.Left_Control, 0);
            StaticHelper.NumericUpDown_SetValue(this.Right_Control, 0);
        }

        #endregion


        #region Button_Apply
        /// <summary>
        /// Created on first read, like Button_Reset, with text fetched by EStringResourceId.Apply.
        /// </summary>
        public Button Button_Apply
        {
            get
            {
                if (null == _button_Apply)
                {
                    this._button_Apply = new Button();
                    this._button_Apply.Click += new System.EventHandler(this._button_Apply_Click);
                    this._button_Apply.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Apply);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Apply);
                }
                return _button_Apply;
            }
        }

        /// <summary>
        /// Adds each pending delta to its stored total: a stored Right of 1.5 and a Right_Control
        /// value of 0.25 give 1.75. The deltas must be read before Reset zeroes them, and
        /// UpdateValue2ControlALL must follow the additions so the boxes show the new totals. The
        /// event is raised last, so handlers see the updated singleton.
        /// </summary>
        void _button_Apply_Click(object sender, EventArgs e)
        {
            // The decimal value from the control is cast to float before it is added to the stored
            // value.
            DoublePrintConfig_Serialize.Instance.Right      += (float)Right_Control.Value;
            DoublePrintConfig_Serialize.Instance.Left       += (float)Left_Control.Value;
            DoublePrintConfig_Serialize.Instance.Vertical   += (float)Vertical_Control.Value;
            DoublePrintConfig_Serialize.Instance.Horizontal += (float)Horizontal_Control.Value;
            this.Reset();
            this.UpdateValue2ControlALL();
            this.Invoke_Event_Apply();

        }
        #endregion

        #region UpdateValue2ControlALL

        /// <summary>
        /// Copies the four stored totals into the disabled text boxes. It is called on Load and
        /// after each Apply, so the boxes show applied totals rather than pending deltas.
        /// </summary>
        private void UpdateValue2ControlALL()
        {
            Horizontal_ALL.Text = DoublePrintConfig_Serialize.Instance.Horizontal.ToString();
            Vertical_ALL.Text = DoublePrintConfig_Serialize.Instance.Vertical.ToString();
            Left_ALL.Text = DoublePrintConfig_Serialize.Instance.Left.ToString();
            Right_ALL.Text = DoublePrintConfig_Serialize.Instance.Right.ToString();

        }
        #endregion




        #region Event_Apply
        /// <summary>
        /// Raised at the end of Apply, after the singleton has been updated; the sender is this
        /// control and the arguments are empty.
        /// </summary>
        public event EventHandler Event_Apply;

        /// <summary>
        /// The null check covers the case where no handler is subscribed, because invoking a null
        /// delegate would throw NullReferenceException.
        /// </summary>
        private void Invoke_Event_Apply()
        {
            if (null != Event_Apply)
            {
                Event_Apply.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        #region UnitScale_10
        /// <summary>
        /// The initial Checked state mirrors the singleton's ScaleMode. It is set before the
        /// CheckedChanged handler is attached, so building the button does not write ScaleMode
        /// back.
        /// </summary>
        public RadioButton UnitScale_10
        {
            get
            {
                if (null == _unitScale_10)
                {
                    this._unitScale_10 = new RadioButton();
                    this._unitScale_10.Checked = DoublePrintConfig_Serialize.Instance.ScaleMode == ScaleMode.Scale_10;
                    this._unitScale_10.CheckedChanged += new System.EventHandler(this._unitScale_10_CheckedChanged);
                    this._unitScale_10.Text = "x 10";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitScale_10);
                }
                return _unitScale_10;
            }
            
        }
        /// <summary>
        /// CheckedChanged fires for the button being checked and for the one being unchecked, so
        /// only the newly checked button writes its mode. Switching from x 1 to x 10 raises the
        /// event on both buttons, and only x 10 stores a value.
        /// </summary>
        void _unitScale_10_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                DoublePrintConfig_Serialize.Instance.ScaleMode = ScaleMode.Scale_10;
            }
        }
        #endregion
        #region UnitScale_1
        /// <summary>
        /// Same pattern as UnitScale_10: the initial state comes from the singleton, and the
        /// handler is attached afterwards.
        /// </summary>
        public RadioButton UnitScale_1
        {
            get
            {
                if (null == _unitScale_1)
                {
                    this._unitScale_1 = new RadioButton();
                    this._unitScale_1.Checked = DoublePrintConfig_Serialize.Instance.ScaleMode == ScaleMode.Scale_1;
                    this._unitScale_1.CheckedChanged += new System.EventHandler(this._unitScale_1_CheckedChanged);
                    this._unitScale_1.Text = "x 1";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitScale_1);
                }
                return _unitScale_1;
            }
           
        }
        /// <summary>
        /// Writes Scale_1 only when this button becomes checked, not when it is unchecked.
        /// </summary>
        void _unitScale_1_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                DoublePrintConfig_Serialize.Instance.ScaleMode = ScaleMode.Scale_1;
            }
        }
        #endregion

        #region UnitScale_0_Dot_1
        /// <summary>
        /// Same pattern as the other two scale buttons, for Scale_0_Dot_1.
        /// </summary>
        public RadioButton UnitScale_0_Dot_1
        {
            get
            {
                if (null == _unitScale_0_Dot_1)
                {
                    this._unitScale_0_Dot_1 = new RadioButton();
                    this._unitScale_0_Dot_1.Checked = DoublePrintConfig_Serialize.Instance.ScaleMode == ScaleMode.Scale_0_Dot_1;
                    this._unitScale_0_Dot_1.CheckedChanged += new System.EventHandler(this._unitScale_0_Dot_1_CheckedChanged);
                    this._unitScale_0_Dot_1.Text = "x 0.1";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitScale_0_Dot_1);
                }
                return _unitScale_0_Dot_1;
            }
        }
        /// <summary>
        /// Writes Scale_0_Dot_1 only when this button becomes checked.
        /// </summary>
        void _unitScale_0_Dot_1_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                DoublePrintConfig_Serialize.Instance.ScaleMode = ScaleMode.Scale_0_Dot_1;
            }
        }
        #endregion
        #region Unit_Label
        /// <summary>
        /// The caption text fetched by EStringResourceId.Unit is passed through
        /// LengthUnitHelper.AddCurrentUniAbbreviation before display.
        /// </summary>
        public Label Unit_Label
        {
            get
            {
                if (null == _unit_Label)
                {
                    this._unit_Label = new Label();
                    this._unit_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Unit));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unit_Label);
                }
                return _unit_Label;
            }
        }
        #endregion

        #region Horizontal   
        #region Horizontal_Label
        /// <summary>
        /// Caption built the same way as Unit_Label, from EStringResourceId.Horizontal.
        /// </summary>
        public Label Horizontal_Label
        {
            get
            {
                if (null == _horizontal_Label)
                {
                    this._horizontal_Label = new Label();
                    this._horizontal_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Horizontal));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizontal_Label);
                }
                return _horizontal_Label;
            }
        }
        #endregion
        #region Horizontal_Control
        /// <summary>
        /// Holds the pending horizontal delta, with two decimal places and a range of -9999 to
        /// 9999. Its value reaches the stored total only when Apply is clicked.
        /// </summary>
        public NumericUpDown Horizontal_Control
        {
            get
            {
                if (null == _horizontal_Control)
                {
                    this._horizontal_Control = new NumericUpDown();
                    this._horizontal_Control.DecimalPlaces = 2;
                    this._horizontal_Control.Maximum = 9999;
                    this._horizontal_Control.Minimum = -9999;
                    this._horizontal_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizontal_Control);
                    this._horizontal_Control.ValueChanged += new System.EventHandler(this._horizontal_Control_ValueChanged);

                }
                return _horizontal_Control;
            }
        }

        #region Horizontal_ALL
        /// <summary>
        /// Shows the applied horizontal total. It is disabled so the user cannot type into it, and
        /// its font is set directly instead of through SetFont_AdjustControlSize.
        /// </summary>
        public TextBox Horizontal_ALL
        {
            get
            {
                if (null == _horizontal_ALL)
                {
                    this._horizontal_ALL = new TextBox();
                    this._horizontal_ALL.Font = GlobalOption.Instance.Font;
                    this._horizontal_ALL.Enabled = false;
                    this._horizontal_ALL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
                return _horizontal_ALL;
            }
        }
        #endregion
        void _horizontal_Control_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion 
        #region Horizontal_Add 
        public Button Horizontal_Add
        {
            get
            {
                if (null == _horizontal_Add)
                {
                    this._horizontal_Add = new Button();
                    this._horizontal_Add.Click += new System.EventHandler(this._horizontal_Add_Click);
                    this._horizontal_Add.Text = "+";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizontal_Add);
                }
                return _horizontal_Add; 
            }
        }
        /// <summary>
        /// Raises the pending delta by StepValue, cast to decimal to match NumericUpDown.Value. For
        /// example, 1.00 with a StepValue of 0.1 becomes 1.10; the result is written through
        /// StaticHelper.NumericUpDown_SetValue.
        /// </summary>
        void _horizontal_Add_Click(object sender, EventArgs e)
        {
            decimal curValue = Horizontal_Control.Value + (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Horizontal_Control, curValue);

        }
        #endregion
        #region Horizontal_Remove 
        public Button Horizontal_Remove
        {
            get
            {
                if (null == _horizontal_Remove)
                {
                    this._horizontal_Remove = new Button();
                    this._horizontal_Remove.Click += new System.EventHandler(this._horizontal_Remove_Click);
                    this._horizontal_Remove.Text = "-";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_horizontal_Remove);
                }
                return _horizontal_Remove; 
            }
        }
        /// <summary>
        /// Lowers the pending delta by StepValue. For example, 0.00 with a step of 0.1 becomes
        /// -0.10; negative deltas are valid because Minimum is -9999.
        /// </summary>
        void _horizontal_Remove_Click(object sender, EventArgs e)
        {
            decimal curValue = Horizontal_Control.Value - (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Horizontal_Control, curValue);

        }
        #endregion 
        #endregion
        #region Vertical
        #region Vertical_Label
        /// <summary>
        /// Caption built like Horizontal_Label, from EStringResourceId.Vertical.
        /// </summary>
        public Label Vertical_Label
        {
            get
            {
                if (null == _vertical_Label)
                {
                    this._vertical_Label = new Label();
                    this._vertical_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Vertical));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_vertical_Label);
                }
                return _vertical_Label;
            }
        }
        #endregion
        #region Vertical_Control
        /// <summary>
        /// Pending vertical delta, configured like Horizontal_Control; it is added to the stored
        /// Vertical total on Apply.
        /// </summary>
        public NumericUpDown Vertical_Control
        {
            get
            {
                if (null == _vertical_Control)
                {
                    this._vertical_Control = new NumericUpDown();
                    this._vertical_Control.DecimalPlaces = 2;
                    this._vertical_Control.Maximum = 9999;
                    this._vertical_Control.Minimum = -9999;
                    this._vertical_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_vertical_Control);
                    this._vertical_Control.ValueChanged += new System.EventHandler(this._vertical_Control_ValueChanged);

                }
                return _vertical_Control;
            }
        }

        #region Vertical_ALL
        /// <summary>
        /// Read-only display of the applied vertical total, filled by UpdateValue2ControlALL.
        /// </summary>
        public TextBox Vertical_ALL
        {
            get
            {
                if (null == _vertical_ALL)
                {
                    this._vertical_ALL = new TextBox();
                    this._vertical_ALL.Font = GlobalOption.Instance.Font;
                    this._vertical_ALL.Enabled = false;
                    this._vertical_ALL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
                return _vertical_ALL;
            }
        }
        #endregion
        void _vertical_Control_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion 
        #region Vertical_Add 
        public Button Vertical_Add
        {
            get
            {
                if (null == _vertical_Add)
                {
                    this._vertical_Add = new Button();
                    this._vertical_Add.Click += new System.EventHandler(this._vertical_Add_Click);
                    this._vertical_Add.Text = "+";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_vertical_Add);
                }
                return _vertical_Add; 
            }
        }
        /// <summary>
        /// Steps the vertical delta up by StepValue, the same way as the horizontal plus button.
        /// </summary>
        void _vertical_Add_Click(object sender, EventArgs e)
        {
            decimal curValue = Vertical_Control.Value + (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Vertical_Control, curValue);

        }
        #endregion
        #region Vertical_Remove 
        public Button Vertical_Remove
        {
            get
            {
                if (null == _vertical_Remove)
                {
                    this._vertical_Remove = new Button();
                    this._vertical_Remove.Click += new System.EventHandler(this._vertical_Remove_Click);
                    this._vertical_Remove.Text = "-";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_vertical_Remove);
                }
                return _vertical_Remove; 
            }
        }
        /// <summary>
        /// Steps the vertical delta down by StepValue, mirroring the plus button.
        /// </summary>
        void _vertical_Remove_Click(object sender, EventArgs e)
        {
            decimal curValue = Vertical_Control.Value - (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Vertical_Control, curValue);

        }
        #endregion 
        #endregion

        #region Left  
        #region Left_Label
        /// <summary>
        /// Caption built like the other axis labels, from EStringResourceId.Left.
        /// </summary>
        public Label Left_Label
        {
            get
            {
                if (null == _left_Label)
                {
                    this._left_Label = new Label();
                    this._left_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Left));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_left_Label);
                }
                return _left_Label;
            }
        }
        #endregion
        #region left_Control
        /// <summary>
        /// Pending left delta, with the same two decimals and ±9999 range as the other axis
        /// controls.
        /// </summary>
        public NumericUpDown Left_Control
        {
            get
            {
                if (null == _left_Control)
                {
                    this._left_Control = new NumericUpDown();
                    this._left_Control.DecimalPlaces = 2;
                    this._left_Control.Maximum = 9999;
                    this._left_Control.Minimum = -9999;
                    this._left_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_left_Control);
                    this._left_Control.ValueChanged += new System.EventHandler(this._left_Control_ValueChanged);

                }
                return _left_Control;
            }
        }
        void _left_Control_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region Left_ALL
        /// <summary>
        /// Read-only display of the applied left total.
        /// </summary>
        public TextBox Left_ALL
        {
            get
            {
                if (null == _left_ALL)
                {
                    this._left_ALL = new TextBox();
                    this._left_ALL.Font = GlobalOption.Instance.Font;
                    this._left_ALL.Enabled = false;
                    this._left_ALL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
                return _left_ALL;
            }
        }
        #endregion
        #region Left_Add 
        public Button Left_Add
        {
            get
            {
                if (null == _left_Add)
                {
                    this._left_Add = new Button();
                    this._left_Add.Click += new System.EventHandler(this._left_Add_Click);
                    this._left_Add.Text = "+";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_left_Add);
                }
                return _left_Add; 
            }
        }
        /// <summary>
        /// Adds StepValue to the pending left delta.
        /// </summary>
        void _left_Add_Click(object sender, EventArgs e)
        {
            decimal curValue = Left_Control.Value + (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Left_Control, curValue);

        }
        #endregion
        #region Left_Remove 
        public Button Left_Remove
        {
            get
            {
                if (null == _left_Remove)
                {
                    this._left_Remove = new Button();
                    this._left_Remove.Click += new System.EventHandler(this._left_Remove_Click);
                    this._left_Remove.Text = "-";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_left_Remove);
                }
                return _left_Remove; 
            }
        }
        /// <summary>
        /// Subtracts StepValue from the pending left delta.
        /// </summary>
        void _left_Remove_Click(object sender, EventArgs e)
        {
            decimal curValue = Left_Control.Value - (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Left_Control, curValue);
        }
        #endregion
        #endregion

        #region Right 
        #region Right_Label
        /// <summary>
        /// Caption built from EStringResourceId.Right, with the unit abbreviation added like the
        /// other labels.
        /// </summary>
        public Label Right_Label
        {
            get
            {
                if (null == _right_Label)
                {
                    this._right_Label = new Label();
                    this._right_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Right));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_right_Label);
                }
                return _right_Label;
            }
        }
        #endregion
        #region Right_Control
        /// <summary>
        /// Pending right delta; on Apply it is added to the stored Right total before the others.
        /// </summary>
        public NumericUpDown Right_Control
        {
            get
            {
                if (null == _right_Control)
                {
                    this._right_Control = new NumericUpDown();
                    this._right_Control.DecimalPlaces = 2;
                    this._right_Control.Maximum = 9999;
                    this._right_Control.Minimum = -9999;
                    this._right_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_right_Control);
                    this._right_Control.ValueChanged += new System.EventHandler(this._right_Control_ValueChanged);

                }
                return _right_Control;
            }
        }
        #region Right_ALL
        /// <summary>
        /// Read-only display of the applied right total.
        /// </summary>
        public TextBox Right_ALL
        {
            get
            {
                if (null == _right_ALL)
                {
                    this._right_ALL = new TextBox();
                    this._right_ALL.Font = GlobalOption.Instance.Font;
                    this._right_ALL.Enabled = false;
                    this._right_ALL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
                return _right_ALL;
            }
        }
        #endregion
        /// <summary>
        /// 设置值
        /// </summary>
        private void SetValue(NumericUpDown control, decimal curValue)
        {
            // The value is clamped before assignment because setting NumericUpDown.Value outside
            // Minimum..Maximum throws ArgumentOutOfRangeException.
            control.Value = ConvertValue(control.Minimum, control.Maximum, curValue);
            
        }

        /// <summary>
        /// Clamps curValue into min..max: Max lifts anything below min up to min, then Min lowers
        /// anything above max down to max. With the axis controls' range, 12000 gives 9999, -10000
        /// gives -9999, and 5.5 stays 5.5. The result is only meaningful when min is not greater
        /// than max.
        /// </summary>
        private decimal ConvertValue(decimal min, decimal max, decimal curValue)
        {
            curValue = Math.Max(min, curValue);
            curValue = Math.Min(max, curValue);
            return curValue;
        }
        void _right_Control_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion 
        #region Right_Add 
        public Button Right_Add
        {
            get
            {
                if (null == _right_Add)
                {
                    this._right_Add = new Button();
                    this._right_Add.Click += new System.EventHandler(this._right_Add_Click);
                    this._right_Add.Text = "+";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_right_Add);
                }
                return _right_Add; 
            }
        }
        /// <summary>
        /// Adds StepValue to the pending right delta, using the same arithmetic as the other plus
        /// buttons.
        /// </summary>
        void _right_Add_Click(object sender, EventArgs e)
        {
            decimal curValue = Right_Control.Value + (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Right_Control, curValue);

        }
        #endregion
        #region Right_Remove 
        public Button Right_Remove
        {
            get
            {
                if (null == _right_Remove)
                {
                    this._right_Remove = new Button();
                    this._right_Remove.Click += new System.EventHandler(this._right_Remove_Click);
                    this._right_Remove.Text = "-";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_right_Remove);
                }
                return _right_Remove; 
            }
        }
        /// <summary>
        /// Subtracts StepValue from the pending right delta.
        /// </summary>
        void _right_Remove_Click(object sender, EventArgs e)
        {
            decimal curValue = Right_Control.Value - (decimal)DoublePrintConfig_Serialize.Instance.StepValue;
            StaticHelper.NumericUpDown_SetValue(Right_Control, curValue);

        }
        #endregion
        #endregion 
        #endregion


        #region Method
        /// <summary>
        /// Disposes the components container only when called with disposing true, then lets the
        /// base class release the child controls and window handle.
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
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs first in the constructor; the AutoScaleMode it sets is replaced with None in
        /// Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion 
    }
}
