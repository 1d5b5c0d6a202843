/*
 * Arranges the left-limit and right-limit sensor tiles in one horizontal row with 4-pixel spacing
 * and 8-pixel margins, then sizes itself to the row's preferred size. Each tile is created lazily
 * by its property on first read. Each tile also starts its own polling timer in its constructor,
 * so laying the tiles out here also starts their polling.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Common.Sensor
{
    /// <summary>
    /// 传感器管理
    /// </summary>
    public partial class SensorManagerControl : UserControl
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public SensorManagerControl()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            this.Initialize_Layout();
        }
        #endregion

        #region private function
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // Left is registered before right, which fixes their order in the row.
            new RowData(this.SensorControl_LeftLimitPoint).Layout = layout;
            new RowData(this.SensorControl_RightLimitPoint).Layout = layout;

            // The size is read after both tiles are registered, so the preferred size covers both.
            this.Size = layout.PreferredContainerSize;
        }
        #endregion


        #region public variable
        /// <summary>
        /// 右控制柄的显示
        /// </summary>
        public SensorControl_RightLimitPoint SensorControl_RightLimitPoint
        {
            get
            {
                if (_sensorControl_RightLimitPoint == null)
                {
                    // Creating the tile here also starts its 1000 ms polling timer.
                    _sensorControl_RightLimitPoint = new SensorControl_RightLimitPoint();
                }
                return _sensorControl_RightLimitPoint;
            }
        }
        private SensorControl_RightLimitPoint _sensorControl_RightLimitPoint;

        /// <summary>
        /// 左控制柄的显示
        /// </summary>
        public SensorControl_LeftLimitPoint SensorControl_LeftLimitPoint
        {
            get
            {
                if (_sensorControl_LeftLimitPoint == null)
                {
                    _sensorControl_LeftLimitPoint = new SensorControl_LeftLimitPoint();
                }
                return _sensorControl_LeftLimitPoint;
            }
        }
        private SensorControl_LeftLimitPoint _sensorControl_LeftLimitPoint;

        /// <summary>
        /// 与小机通讯的传感器
        /// </summary>
        public SensorControl_Communicate SensorControl_Communicate
        {
            get
            {
                if (_sensorControl_Communicate == null)
                {
                    // Reading this property creates the control, and with it a 2000 ms
                    // communication timer. Until the first read, that timer does not exist.
                    _sensorControl_Communicate = new SensorControl_Communicate();
                }
                return _sensorControl_Communicate;
            }
        }
        private SensorControl_Communicate _sensorControl_Communicate;
        #endregion
    }
}
