/*
 * Builds a bottom-strip control that lays out, in one grid, the printer status control, an empty
 * filler label, the ink tank control, a label holding the OEM company name and the motor position
 * control, then takes the grid's preferred size as its own size. Every child comes from a property
 * that creates it on first access. The printer status, sensor manager and ink tank controls are
 * static, so all instances of this class share one object of each.
 */
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Common.InkTank;
using Pelvilia.Pcs.UI.Common.Sensor;
using Pelvilia.Pcs.UI.Common.StatusManager;
using Pelvilia.Pcs.UI.HeadSetting;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public partial class CustomControl_Logo_And_Other_A : UserControl
    {
        #region 构造函数
        public CustomControl_Logo_And_Other_A()
        {
            InitializeComponent();
            // InitializeComponent sets AutoScaleMode to Font; Initialize runs after it so that its
            // None setting is the one that stays.
            this.Initialize();
        }
        private void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;         //自适应模式
            this.BackColor = System.Drawing.Color.Transparent;
            this.Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // The order of the GridData statements below is the order in which the cells join the
            // grid.
            GridLayout layout = new GridLayout(this, 6);
            layout.SetMargins(0, 0, 4, 0);
            // The shared static controls are placed here, so every instance of this class lays out
            // the same printer status and ink tank objects.
            new GridData(CustomControl_Logo_And_Other_A.PrinterStatusControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom, false, true) { Layout = layout };
            // The empty Label is a filler cell between the status control and the right-aligned
            // cells, and it is the only cell given true as the fourth argument.
            new GridData(new Label(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom, true, false) { Layout = layout };
            new GridData(CustomControl_Logo_And_Other_A.InkTankControl_ALL, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, false, false) { Layout = layout };
            new GridData(this.CompanyName_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, false, true) { Layout = layout };
            new GridData(this.MotorPositionControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, false, true) { Layout = layout };
            // The size is read once every cell has been added; cells added later would not change
            // it unless this is computed again.
            this.Size = layout.PreferredContainerSize;
        }
        #endregion
        #region 公用属性
        /// <summary>
        /// Built on first access, which happens in Initialize_Layout, and kept for the life of this
        /// instance.
        /// </summary>
        private Label _companyName_Label;
        public Label CompanyName_Label
        {
            get
            {
                if (this._companyName_Label == null)
                {
                    this._companyName_Label = new Label();
                    this._companyName_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // The company name is read from the config DLL only once, when the label is
                    // created; later changes are not picked up.
                    this._companyName_Label.Text = GlobalConfigDLL.DPConfig_OemCompanyName_Get();
                    // Text is assigned before the font and size are set, so the adjusted size fits
                    // the company name.
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._companyName_Label);
                }
                return this._companyName_Label;
            }
        }
        /// <summary>
        /// One motor position control per instance, created when first read.
        /// </summary>
        private MotorPositionControl _motorPositionControl;
        public MotorPositionControl MotorPositionControl
        {
            get
            {
                if (this._motorPositionControl == null)
                {
                    this._motorPositionControl = new MotorPositionControl();
                }
                return this._motorPositionControl;
            }
        }

        /// <summary>
        /// Static: one printer status control serves the whole process, created on the first get
        /// and never released or disposed by this class.
        /// </summary>
        private static PrinterStatusControl _printerStatusControl;
        public static PrinterStatusControl PrinterStatusControl
        {
            get
            {
                if (_printerStatusControl == null)
                {
                    _printerStatusControl = new PrinterStatusControl();
                }
                return _printerStatusControl;
            }
        }
        /// <summary>
        /// Created on demand, one per instance; Initialize_Layout does not place it.
        /// </summary>
        private LogoControl _logoControl;
        public LogoControl LogoControl
        {
            get
            {
                if (this._logoControl == null)
                {
                    this._logoControl = new LogoControl();
                }
                return this._logoControl;
            }
        }

        /// <summary>
        /// Static and shared like the printer status control, created on the first get; this
        /// class's layout does not use it.
        /// </summary>
        private static SensorManagerControl _sensorManagerControl;
        public static SensorManagerControl SensorManagerControl
        {
            get
            {
                if (_sensorManagerControl == null)
                {
                    _sensorManagerControl = new SensorManagerControl();
                }
                return _sensorManagerControl;
            }
        }

        private static InkTankControl_ALL _inkTankControl_ALL;
        public static InkTankControl_ALL InkTankControl_ALL
        {
            get
            {
                if (_inkTankControl_ALL == null)
                {
                    _inkTankControl_ALL = new InkTankControl_ALL();
                }
                return _inkTankControl_ALL;
            }
        }
        #endregion
    }
}
