/*
 * A status strip control that places a printer status display, an ink tank display, the OEM
 * company name and a motor position display in one grid row. The constructor runs the designer
 * setup first, then switches off automatic scaling and makes the background transparent before
 * building the layout, so the final size comes from the grid rather than from the designer's
 * 150x17. Each child control is created on first access to its property. The printer status,
 * sensor manager and ink tank controls live in static fields, so every instance of this class
 * shares one of each.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.UI.Common.InkTank;
using Pelvilia.Pcs.UI.Common.StatusManager;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.Common.Sensor;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    /// <summary>
    ///  功能:嵌套 打印机状态/侧头到位传感器(ON/OFF)/Logo(日时挪动)/制造厂商.
    /// </summary>
    public partial class CustomControl_Logo_And_Other : UserControl
    {
        /// <summary>
        /// OEM Company Name
        /// </summary>
        private Label _companyName_Label;
        /// <summary>
        ///  纵向轴,横向每次坐标移动距离 的实时现实 
        /// </summary>
        private MotorPositionControl _motorPositionControl;
        /// <summary>
        /// 打印机状态
        /// </summary>
        private static PrinterStatusControl _printerStatusControl;
        /// <summary>
        /// 每天的Logo
        /// </summary>
        private LogoControl _logoControl;//日时挪动

        /// <summary>
        /// Static and created lazily; it is exposed only through its property and is not placed in
        /// this control's layout.
        /// </summary>
        private static SensorManagerControl _sensorManagerControl;

        private static Pelvilia.Pcs.UI.Common.InkTank.InkTankControl_ALL _inkTankControl_ALL;

        public CustomControl_Logo_And_Other()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Undoes the font scaling set by InitializeComponent, so sizes stay in the pixels the
            // grid computes.
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Six-column grid; cells fill it in the order the GridData objects below are created.
            GridLayout gridLayout = new GridLayout(this, 6);
            gridLayout.SetMargins(0, 0, 4, 0);
            new GridData(PrinterStatusControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Bottom, false, false) { Layout = gridLayout };//打印机状态
            // An empty label serves as a filler cell between the left-aligned printer status and
            // the right-aligned cells that follow.
            new GridData(new Label(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Bottom, true, false) { Layout = gridLayout };
            new GridData(InkTankControl_ALL, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, false, false) { Layout = gridLayout };
            new GridData(CompanyName_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, false, true) { Layout = gridLayout };
            new GridData(this.MotorPositionControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, false, true) { Layout = gridLayout };
            // The container takes the grid's preferred size only once every cell has been added,
            // so a cell added after this line does not resize it.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public Label CompanyName_Label
        {
            get
            {
                // Built on first access; its text is read from the global config once, and the
                // font and size are then adjusted through GlobalOption.
                if (_companyName_Label == null)
                {
                    _companyName_Label = new Label();
                    _companyName_Label.TextAlign = ContentAlignment.MiddleCenter;
                    _companyName_Label.Text = GlobalConfigDLL.DPConfig_OemCompanyName_Get();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_companyName_Label);
                }
                return _companyName_Label;
            }
        }

        public MotorPositionControl MotorPositionControl
        {
            get
            {
                if (_motorPositionControl == null)
                {
                    _motorPositionControl = new MotorPositionControl();
                }
                return _motorPositionControl;
            }
        }

        /// <summary>
        /// Static, so the same instance is referenced by the layout of every instance of this
        /// class.
        /// </summary>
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
        /// Created lazily but never added to the grid here.
        /// </summary>
        public LogoControl LogoControl
        {
            get
            {
                if (_logoControl == null)
                {
                    _logoControl = new LogoControl();
                }
                return _logoControl;
            }
        }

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

        /// <summary>
        /// Static and shared like the printer status control; it appears in the layout as the
        /// right-aligned, top-aligned cell.
        /// </summary>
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
    }
}
