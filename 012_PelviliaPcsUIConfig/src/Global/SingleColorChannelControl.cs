/*
 * Edits the density of one colour channel on a 0 to 100 scale through a numeric box and a track
 * bar that mirror each other. The constructor reads the stored density for the colour from
 * GlobalConfigDLL before any child control exists, so both controls open on that value. A change
 * in either control updates the other without re-entering that control's handler. It then saves
 * the value with ColorDensity_Set and raises Event_ColorChannelParam_Changed for listeners.
 */
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 单个色道配置
    /// </summary>
    public class SingleColorChannelControl : UserControl
    {
        private  ILog _log = null;
        private EColorCode _ripColorInfo;
        /// <summary>
        /// This is the shared state behind both editors. Either value-changed handler sets it
        /// before the save.
        /// </summary>
        private int _colorDensity; //颜色浓度

        private Label _colorLabel = null;
        private TrackBar _colorDensity_TrackBar = null;
        private NumericUpDown _colorDensity_NumericUpDown = null;

        private IContainer components = null;

        public SingleColorChannelControl(EColorCode ripColorInfo)
        {
            InitializeComponent();
            RipColorInfo = ripColorInfo;
            // This read must come before Initialize, because the track bar and numeric box copy
            // ColorDensity when layout first builds them; otherwise they would start at 0. The
            // stored value must lie between 0 and 100, since both controls throw when given a
            // value outside their range.
            this.ColorDensity = GlobalConfigDLL.ColorDensity_Get(_ripColorInfo); 
            Initialize();
        }

        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    String className = (MethodBase.GetCurrentMethod().DeclaringType.ToString());
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }

        public event EventHandler Event_ColorChannelParam_Changed;
        /// <summary>
        /// With no subscribers the delegate is null, so the check avoids calling it. Listeners get
        /// this control as sender and can read RipColorInfo and ColorDensity from it.
        /// </summary>
        private void Invoke_Event_ColorChannelParam_Changed()
        {
            if (null != Event_ColorChannelParam_Changed)
            {
                Event_ColorChannelParam_Changed(this, EventArgs.Empty);
            }
        }
        public EColorCode RipColorInfo
        {
            get
            {
                return _ripColorInfo;
            }
            set
            {
                this._ripColorInfo = value;
            }
        }
        public int ColorDensity
        {
            get
            {
                return _colorDensity;
            }
            set
            {
                this._colorDensity = value;
            }
        }
        
        private void Initialize()
        {
            // This replaces the Font scaling mode set in InitializeComponent, so the control is
            // not rescaled automatically.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;

            this.Font = GlobalOption.Instance.Font;

            this.Load += new System.EventHandler(this.SingleColorChannelControl_Load);
            this.Disposed += new System.EventHandler(this.SingleColorChannelControl_Disposed);
            this.Initialize_Layout();
        }

        private void SingleColorChannelControl_Disposed(object sender, EventArgs e)
        {
            // Unhooks the control's own Load and Disposed handlers once it has been disposed.
            this.Load -= new System.EventHandler(this.SingleColorChannelControl_Load);
            this.Disposed -= new System.EventHandler(this.SingleColorChannelControl_Disposed);
        }

        private void SingleColorChannelControl_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Initialize_Layout()
        {
            // The label, numeric box and track bar are placed in that order. The control's size
            // comes from the grid's preferred size after all three are added.
            GridLayout gridLayout_SingleColorChannelControl = new GridLayout(this, 4);
            gridLayout_SingleColorChannelControl.SetSpacing(4, 4);

            new GridData(ColorLabel, GridLayoutHAlignment.Center , GridLayoutVAlignment.Center, true, false)
            .Layout = gridLayout_SingleColorChannelControl;

            new GridData(ColorDensity_NumericUpDown, GridLayoutHAlignment.Left , GridLayoutVAlignment.Center, true, false)
            .Layout = gridLayout_SingleColorChannelControl;

            new GridData(ColorDensity_TrackBar, GridLayoutHAlignment.Left , GridLayoutVAlignment.Center, true, false)
            .Layout = gridLayout_SingleColorChannelControl;

            Size = gridLayout_SingleColorChannelControl.PreferredContainerSize;
        }

        public Label ColorLabel
        {
            get
            {
                if (null == _colorLabel)
                {
                    _colorLabel = new Label();
                    _colorLabel.Text = RipColorInfo.ToString();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorLabel);
                }
                return _colorLabel;
            }
        }

        public TrackBar ColorDensity_TrackBar
        {
            get
            {
                if (null == _colorDensity_TrackBar)
                {
                    _colorDensity_TrackBar = new TrackBar();
                    _colorDensity_TrackBar.Minimum =0;
                    _colorDensity_TrackBar.Maximum =100;
                    _colorDensity_TrackBar.SmallChange =1;
                    _colorDensity_TrackBar.TickStyle = TickStyle.None;

                    // With AutoSize off, the fixed 80 by 20 size sticks; with AutoSize on, a
                    // TrackBar sets its own height.
                    _colorDensity_TrackBar.AutoSize = false;
                     Size trackBarSize = new Size(80, 20);

                    _colorDensity_TrackBar.Size = trackBarSize;
                   
                    // The value is set before ValueChanged is attached, so the initial value
                    // triggers no save and no change event.
                    _colorDensity_TrackBar.Value = ColorDensity;

                    _colorDensity_TrackBar.ValueChanged += new EventHandler(_colorDensity_TrackBar_ValueChanged);
                }
                return _colorDensity_TrackBar;
            }
        }

        void _colorDensity_TrackBar_ValueChanged(object sender, EventArgs e)
        {
             ColorDensity = ColorDensity_TrackBar.Value;

            // The numeric box's handler is detached while its value is synced; otherwise it would
            // also run, saving the same density again and raising the event twice. For example,
            // dragging to 35 stores 35, shows 35 in the box, saves once and raises the event once.
            ColorDensity_NumericUpDown.ValueChanged -= _colorDensity_NumericUpDown_ValueChanged;
            ColorDensity_NumericUpDown.Value = ColorDensity;
            ColorDensity_NumericUpDown.ValueChanged +=  _colorDensity_NumericUpDown_ValueChanged;

            GlobalConfigDLL.ColorDensity_Set(_ripColorInfo, ColorDensity);
            Invoke_Event_ColorChannelParam_Changed();
        }

        public NumericUpDown ColorDensity_NumericUpDown
        {
            get
            {
                if (null == _colorDensity_NumericUpDown)
                {
                    _colorDensity_NumericUpDown = new NumericUpDown();
                    _colorDensity_NumericUpDown.Minimum = 0;
                    _colorDensity_NumericUpDown.Maximum = 100;
                    _colorDensity_NumericUpDown.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorDensity_NumericUpDown);
                   
                    // The value is set before the handler is attached, so building the control
                    // triggers no save.
                    _colorDensity_NumericUpDown.Value  = ColorDensity;
                    
                    _colorDensity_NumericUpDown.ValueChanged += _colorDensity_NumericUpDown_ValueChanged;
                }
                return _colorDensity_NumericUpDown;
            }
        }

        void _colorDensity_NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The cast drops any fractional part of the decimal value.
            ColorDensity = (int)ColorDensity_NumericUpDown.Value;

            // The track bar's handler is detached while it is synced, so a numeric edit saves and
            // notifies only once.
            ColorDensity_TrackBar.ValueChanged -= new EventHandler(_colorDensity_TrackBar_ValueChanged);
            ColorDensity_TrackBar.Value = ColorDensity;
            ColorDensity_TrackBar.ValueChanged += new EventHandler(_colorDensity_TrackBar_ValueChanged);

            // The save happens before the event, so listeners that query GlobalConfigDLL already
            // see the new density.
            GlobalConfigDLL.ColorDensity_Set(_ripColorInfo, ColorDensity);
            Invoke_Event_ColorChannelParam_Changed();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container created in InitializeComponent before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }


}
