/*
 * Shows and edits a print job element's rectangular region (X, Y, width, height) in four numeric
 * boxes. The boxes display the current length unit, while the public values are in millimetres.
 * After Load, the control follows the selection published by JobElementListManager: it takes the
 * first selected element and copies its RegionConfig into the boxes through the Region_*_mm
 * setters. Those setters lower Enable_AdjustValue around each write, so program-driven changes
 * skip the value-changed handlers. A user edit instead runs a handler that keeps the region inside
 * the job's width or height, then raises Event_ValueChanged. The class only reads RegionConfig and
 * never writes edits back to the element.
 */
using Pelvilia.Common.Tools;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Config.Job
{
    /// <summary>
    /// Built entirely in code: the constructor creates the component container, hooks Load and
    /// Disposed, and lays out the lazily created labels and boxes.
    /// </summary>
    public class RegionConfigControl_WithoutEnable : UserControl
    {
        #region 构造

        private ILog _log = null;

        /// <summary>
        /// Element whose region is displayed. It is null until a selection arrives, or when the
        /// selection is empty, and is changed only through SelectedJobElement.
        /// </summary>
        private PrintJobElement _SelectedJobElement = null;

        private Label _regionX_Label = null;
        private NumericUpDown _regionX_Control = null;

        private Label _regionY_Label = null;
        private NumericUpDown _regionY_Control = null;

        private Label _regionHeight_Label = null;
        private NumericUpDown _regionHeight_Control = null;

        private Label _regionWidth_Label = null;
        private NumericUpDown _regionWidth_Control = null;

        private System.ComponentModel.IContainer components;

        public RegionConfigControl_WithoutEnable()
        {
            InitializeComponent();
            // Building the layout reads every label and box property, so all eight child controls
            // exist once the constructor returns.
            Initialize();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Logger created on first use and named after the declaring type of this getter, which is
        /// this class's full name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(fullName);
                }

                return this._log;
            }
        }
        #endregion


        #region 事件
        /// <summary>
        /// Raised after a user edit has been checked against the job size. Writes through the
        /// Region_*_mm setters do not raise it, because the handlers return early while
        /// Enable_AdjustValue is false.
        /// </summary>
        public event EventHandler Event_ValueChanged = null;
        private void Invoke_Event_ValueChanged()
        {
            if (this.Event_ValueChanged != null)
                this.Event_ValueChanged(this, EventArgs.Empty);
        }
        #endregion


        #region 功能区
        private void Initialize()
        {
            // Subscribing to the shared manager is deferred to Load and undone in Disposed, so the
            // singleton refers to this control only between those two points.
            this.Load += new EventHandler(RegionConfigControl_Load);
            this.Disposed += new EventHandler(RegionConfigControl_Disposed);

            this.Initialize_Layout();
        }
        private void RegionConfigControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= new EventHandler<SelectedJobElementChangedArgs>(JobListControl_SelectedPreviewElementChanged);
        }
        private void RegionConfigControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += new EventHandler<SelectedJobElementChangedArgs>(JobListControl_SelectedPreviewElementChanged);

            // Reads the current selection once at load, since the change event only reports later
            // changes.
            this.AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }

        /// <summary>
        /// Write-only; only the first element of the list is shown. Example: selecting three
        /// elements displays the region of the first one, while null or an empty list clears the
        /// selection.
        /// </summary>
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                if (value != null && value.Count > 0)
                    this.SelectedJobElement = value[0];
                else
                    this.SelectedJobElement = null;
            }
        }
        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // The event's SelectedJobElement is a list, so it goes through the same first-element
            // rule as the initial load.
            this.AllSelectedPreviewElement = e.SelectedJobElement;
        }

        private PrintJobElement SelectedJobElement
        {
            get { return this._SelectedJobElement; }
            set
            {
                // Assigning the element already held (compared with ==) does nothing, so the boxes
                // are not reloaded.
                if (this._SelectedJobElement == value) return;
                this._SelectedJobElement = value;

                // When the selection becomes null, the boxes keep their last values. The edit
                // handlers then stop clamping and raising events, because they check for a null
                // element first.
                if (this._SelectedJobElement != null)
                {
                    this.Update_Data_2_UI_UIThread();
                }
            }
        }
        #endregion


        #region 子功能
        private void Update_Data_2_UI_UIThread()
        {
            MethodInvoker mi = delegate
            {
                this.Update_Data_2_UI();
            };

            // The refresh is passed as a delegate to StaticHelper.BeginInvoke_Custom, together
            // with this control, instead of being called directly. This is why Update_Data_2_UI
            // re-checks the selection when it runs.
            StaticHelper.BeginInvoke_Custom(this, mi);
        }
        private void Update_Data_2_UI()
        {
            if (this.SelectedJobElement == null) return;

            // The setters convert these millimetre values to the displayed unit and lower
            // Enable_AdjustValue, so loading a selection does not clamp or raise
            // Event_ValueChanged.
            SRegionConfig regionConfig = this.SelectedJobElement.RegionConfig;
            this.Region_X_mm = regionConfig.x_mm;
            this.Region_Y_mm = regionConfig.y_mm;
            this.Region_Width_mm = regionConfig.width_mm;
            this.Region_Height_mm = regionConfig.height_mm;
        }
        private void Initialize_Layout()
        {
            // Each label and box gets a one-by-one cell that fills horizontally and is centred
            // vertically. The pairs are attached in X, Y, W, H order, which differs from the order
            // of the fields and property regions.
            GridLayout layout = new GridLayout(this, 4);

            const int _xSpace = 4;
            const int _ySpace = 4;
            layout.SetSpacing(_xSpace, _ySpace);

            //第一行：X
            var gd_RegionX_Label = new GridData(this.RegionX_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionX_Label.Layout = layout;

            var gd_RegionX_Control = new GridData(this.RegionX_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionX_Control.Layout = layout;

            //第二行：Y
            var gd_RegionY_Label = new GridData(this.RegionY_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionY_Label.Layout = layout;

            var gd_RegionY_Control = new GridData(this.RegionY_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionY_Control.Layout = layout;

            //第三行：W
            var gd_RegionW_Label = new GridData(this.RegionWidth_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionW_Label.Layout = layout;

            var gd_RegionW_Control = new GridData(this.RegionWidth_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionW_Control.Layout = layout;

            //第四行：H
            var gd_RegionH_Label = new GridData(this.RegionHeight_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionH_Label.Layout = layout;

            var gd_RegionH_Control = new GridData(this.RegionHeight_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1);
            gd_RegionH_Control.Layout = layout;

            // The control sizes itself to what the grid reports after all eight cells are
            // attached. A cell attached after this line would not be counted in this size.
            base.Size = layout.PreferredContainerSize;
        }



        #region X
        private Label RegionX_Label
        {
            get
            {
                if (this._regionX_Label == null)
                {
                    this._regionX_Label = new Label();
                    // The caption is computed only once, when the label is first built, from the
                    // unit abbreviation current at that moment. The Y, H and W labels work the
                    // same way.
                    this._regionX_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation("X");
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionX_Label);
                }
                return this._regionX_Label;
            }
        }

        private NumericUpDown RegionX_Control
        {
            get
            {
                if (this._regionX_Control == null)
                {
                    this._regionX_Control = new NumericUpDown();
                    this._regionX_Control.TextAlign = HorizontalAlignment.Center;
                    // The handler is attached when the box is created, so any later Value change
                    // reaches it, whether it comes from the user or from code. Writes from code
                    // are filtered by Enable_AdjustValue.
                    this._regionX_Control.ValueChanged += new EventHandler(RegionConfig_X_ValueChanged);
                    // The range runs from the NumericUpDown default minimum of 0 up to 99999 in
                    // the displayed unit, with two decimals. A negative position or size cannot be
                    // entered.
                    this._regionX_Control.Maximum = 99999;
                    this._regionX_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionX_Control);
                }
                return this._regionX_Control;
            }
        }
        #endregion


        #region Y
        private Label RegionY_Label
        {
            get
            {
                if (this._regionY_Label == null)
                {
                    this._regionY_Label = new Label();
                    this._regionY_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation("Y");
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionY_Label);
                }
                return this._regionY_Label;
            }
        }

        private NumericUpDown RegionY_Control
        {
            get
            {
                if (this._regionY_Control == null)
                {
                    this._regionY_Control = new NumericUpDown();
                    this._regionY_Control.TextAlign = HorizontalAlignment.Center;
                    // Same settings as the X box; its handler keeps Y plus Height within the job
                    // height.
                    this._regionY_Control.ValueChanged += new EventHandler(RegionConfig_Y_ValueChanged);
                    this._regionY_Control.Maximum = 99999;
                    this._regionY_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionY_Control);
                }
                return this._regionY_Control;
            }
        }
        #endregion


        #region Height
        private Label RegionHeight_Label
        {
            get
            {
                if (this._regionHeight_Label == null)
                {
                    this._regionHeight_Label = new Label();
                    this._regionHeight_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation("H");
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionHeight_Label);
                }
                return this._regionHeight_Label;
            }
        }

        private NumericUpDown RegionHeight_Control
        {
            get
            {
                if (this._regionHeight_Control == null)
                {
                    this._regionHeight_Control = new NumericUpDown();
                    this._regionHeight_Control.TextAlign = HorizontalAlignment.Center;
                    // Same settings as the X box; its handler cuts Height to the job height and
                    // then moves Y.
                    this._regionHeight_Control.ValueChanged += new EventHandler(RegionConfig_Height_ValueChanged);
                    this._regionHeight_Control.Maximum = 99999;
                    this._regionHeight_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionHeight_Control);
                }
                return this._regionHeight_Control;
            }
        }
        #endregion


        #region Width
        private Label RegionWidth_Label
        {
            get
            {
                if (this._regionWidth_Label == null)
                {
                    this._regionWidth_Label = new Label();
                    this._regionWidth_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation("W");
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionWidth_Label);
                }
                return this._regionWidth_Label;
            }
        }

        private NumericUpDown RegionWidth_Control
        {
            get
            {
                if (this._regionWidth_Control == null)
                {
                    this._regionWidth_Control = new NumericUpDown();
                    this._regionWidth_Control.TextAlign = HorizontalAlignment.Center;
                    // Same settings as the X box; its handler cuts Width to the job width and then
                    // moves X.
                    this._regionWidth_Control.ValueChanged += new EventHandler(RegionConfig_Width_ValueChanged);
                    this._regionWidth_Control.Maximum = 99999;
                    this._regionWidth_Control.DecimalPlaces = 2;

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._regionWidth_Control);
                }
                return this._regionWidth_Control;
            }
        }
        #endregion

        #endregion


        #region 功能区
        private bool _enable_AdjustValue = true;
        /// <summary>
        /// Public, so a caller can suspend clamping and Event_ValueChanged while it changes the
        /// boxes. Note that every Region_*_mm setter sets the flag back to true when it finishes,
        /// whatever its earlier value.
        /// </summary>
        public bool Enable_AdjustValue
        {
            get { return _enable_AdjustValue; }
            set { _enable_AdjustValue = value; }
        }
        #endregion


        #region 功能区
        /// <summary>
        /// Clamps X to the job width, then shrinks Width so the region ends at the job's edge.
        /// Example: job width 100 mm, X 30, Width 80 gives 110, so Width becomes 70. X equal to the
        /// job width leaves Width at 0. With no job selected the edit is neither clamped nor
        /// reported.
        /// </summary>
        private void RegionConfig_X_ValueChanged(object sender, EventArgs e)
        {
            if (this.Enable_AdjustValue == false) return;
            if (this.SelectedJobElement == null) return;

            this.Enable_AdjustValue = false;

            if (this.Region_X_mm > this.SelectedJobElement.JobInfo_Width_mm)
                this.Region_X_mm = this.SelectedJobElement.JobInfo_Width_mm;

            if (this.Region_X_mm + this.Region_Width_mm > this.SelectedJobElement.JobInfo_Width_mm)
                this.Region_Width_mm = this.SelectedJobElement.JobInfo_Width_mm - this.Region_X_mm;

            this.Enable_AdjustValue = true;

            // Raised once for each handled user edit, even when no value needed correcting.
            this.Invoke_Event_ValueChanged();
        }

        /// <summary>
        /// Vertical counterpart of the X handler: it clamps Y to the job height, then trims Height.
        /// Example: job height 50 mm, Y 20 and Height 40 give 60, so Height becomes 30.
        /// </summary>
        private void RegionConfig_Y_ValueChanged(object sender, EventArgs e)
        {
            if (this.Enable_AdjustValue == false) return;
            if (this.SelectedJobElement == null) return;

            this.Enable_AdjustValue = false;

            if (this.Region_Y_mm > this.SelectedJobElement.JobInfo_Height_mm)
                this.Region_Y_mm = this.SelectedJobElement.JobInfo_Height_mm;

            if (this.Region_Y_mm + this.Region_Height_mm > this.SelectedJobElement.JobInfo_Height_mm)
                this.Region_Height_mm = this.SelectedJobElement.JobInfo_Height_mm - this.Region_Y_mm;

            this.Enable_AdjustValue = true;

            this.Invoke_Event_ValueChanged();
        }

        /// <summary>
        /// Clamps Width to the job width, then moves X left instead of shrinking Width. Example:
        /// job width 100 mm, X 30 and Width 80 give 110, so X becomes 20. A Width of 120 is first
        /// cut to 100, and X then becomes 0.
        /// </summary>
        private void RegionConfig_Width_ValueChanged(object sender, EventArgs e)
        {
            if (this.Enable_AdjustValue == false) return;
            if (this.SelectedJobElement == null) return;

            this.Enable_AdjustValue = false;

            if (this.Region_Width_mm > this.SelectedJobElement.JobInfo_Width_mm)
                this.Region_Width_mm = this.SelectedJobElement.JobInfo_Width_mm;

            if (this.Region_X_mm + this.Region_Width_mm > this.SelectedJobElement.JobInfo_Width_mm)
                this.Region_X_mm = this.SelectedJobElement.JobInfo_Width_mm - this.Region_Width_mm;

            this.Enable_AdjustValue = true;

            this.Invoke_Event_ValueChanged();
        }

        /// <summary>
        /// Same rule vertically: Height is cut to the job height and Y is moved up. Example: job
        /// height 50 mm, Y 20 and Height 40 give 60, so Y becomes 10.
        /// </summary>
        private void RegionConfig_Height_ValueChanged(object sender, EventArgs e)
        {
            if (this.Enable_AdjustValue == false) return;
            if (this.SelectedJobElement == null) return;

            this.Enable_AdjustValue = false;

            // All comparisons use millimetre values read back through the Region_*_mm getters, so
            // the job sizes are never converted to the displayed unit.
            if (this.Region_Height_mm > this.SelectedJobElement.JobInfo_Height_mm)
                this.Region_Height_mm = this.SelectedJobElement.JobInfo_Height_mm;

            if (this.Region_Y_mm + this.Region_Height_mm > this.SelectedJobElement.JobInfo_Height_mm)
                this.Region_Y_mm = this.SelectedJobElement.JobInfo_Height_mm - this.Region_Height_mm;

            this.Enable_AdjustValue = true;

            this.Invoke_Event_ValueChanged();
        }
        #endregion


        #region 功能区
        /// <summary>
        /// Converts between the box's displayed unit and millimetres. The getter casts the decimal
        /// box value to float before converting. The setter lowers Enable_AdjustValue around the
        /// box update, so a value-changed handler fired by the write returns early, and then sets
        /// the flag to true.
        /// </summary>
        public float Region_X_mm
        {
            get { return LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.RegionX_Control.Value); }
            set
            {
                this.Enable_AdjustValue = false;

                StaticHelper.NumericUpDown_SetValue(this.RegionX_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                this.Enable_AdjustValue = true;
            }
        }

        /// <summary>
        /// Same conversion and flag handling as Region_X_mm, for the Y box.
        /// </summary>
        public float Region_Y_mm
        {
            get { return LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.RegionY_Control.Value); }
            set
            {
                this.Enable_AdjustValue = false;

                StaticHelper.NumericUpDown_SetValue(this.RegionY_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                this.Enable_AdjustValue = true;
            }
        }

        /// <summary>
        /// Same conversion and flag handling as Region_X_mm, for the Width box.
        /// </summary>
        public float Region_Width_mm
        {
            get { return LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.RegionWidth_Control.Value); }
            set
            {
                this.Enable_AdjustValue = false;

                StaticHelper.NumericUpDown_SetValue(this.RegionWidth_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                this.Enable_AdjustValue = true;
            }
        }

        /// <summary>
        /// Same conversion and flag handling as Region_X_mm, for the Height box.
        /// </summary>
        public float Region_Height_mm
        {
            get { return LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.RegionHeight_Control.Value); }
            set
            {
                this.Enable_AdjustValue = false;

                StaticHelper.NumericUpDown_SetValue(this.RegionHeight_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(value));

                this.Enable_AdjustValue = true;
            }
        }
        #endregion


        #region
        /// <summary>
        /// Only the component container is disposed here. The subscription to the selection manager
        /// is removed by the Disposed handler, which base.Dispose raises.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based automatic scaling. It
        /// runs before Initialize in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
