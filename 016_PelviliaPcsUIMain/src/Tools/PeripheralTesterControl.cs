/*
 * Builds a panel of peripheral test controls: ink sensor, media position sensor, bottom sensor, an
 * optional set of drive buttons and manual ink purge. A GridLayout arranges them, and the panel is
 * sized to the layout's preferred size. Each child is created lazily by its property, and
 * Initialize_Layout is where those properties are first read, so a child that is not added to the
 * layout is never created. The constructor runs InitializeComponent before Initialize, so
 * Initialize's scaling mode replaces the one InitializeComponent set.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.Common.SensorAndDrive;
using Pelvilia.Pcs.UI.Config.Global;

namespace Pelvilia.Pcs.UI.Main.Tools
{
	public class PeripheralTesterControl : System.Windows.Forms.UserControl
	{
        #region 字段
        ILog _log = null;
        private System.ComponentModel.IContainer components = null;
        #endregion 字段

        #region 属性
        /// <summary>
        /// Created on first read and named after this class, since the running getter's declaring
        /// type is this class.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string threadName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(threadName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Each of the five child fields here starts null and is filled once by its property. Later
        /// reads return the same control.
        /// </summary>
        AutoMediaPositionSensorControl _autoMediaPositionSensorControl = null;
        /// <summary>
        /// 自动检测介质位置传感器控件
        /// </summary>
        public AutoMediaPositionSensorControl AutoMediaPositionSensorControl
        {
            get
            {
                if (null == _autoMediaPositionSensorControl)
                {
                    _autoMediaPositionSensorControl = new AutoMediaPositionSensorControl();
                }
                return _autoMediaPositionSensorControl;
            }
        }
        private ManualPurgeInkControl _manualPurgeInkControl = null;
        /// <summary>
        /// 拭擦喷头控件
        /// </summary>
        public ManualPurgeInkControl ManualPurgeInkControl
        {
            get
            {
                if (null == _manualPurgeInkControl)
                {
                    _manualPurgeInkControl = new ManualPurgeInkControl();
                }
                return _manualPurgeInkControl;
            }
        }
        BottomSensorControl_CheckBox _bottomSensorControl_CheckBox = null;
        /// <summary>
        /// 底部传感器控件
        /// </summary>
        public BottomSensorControl_CheckBox BottomSensorControl_CheckBox
        {
            get
            {
                if (null == _bottomSensorControl_CheckBox)
                {
                    _bottomSensorControl_CheckBox = new BottomSensorControl_CheckBox();
                }
                return _bottomSensorControl_CheckBox;
            }
        }
        InkSensorControl_CheckBox _inkSensorControl_CheckBox = null;
        /// <summary>
        /// 墨水传感器控件
        /// </summary>
        public InkSensorControl_CheckBox InkSensorControl_CheckBox
        {
            get
            {
                if (null == _inkSensorControl_CheckBox)
                {
                    _inkSensorControl_CheckBox = new InkSensorControl_CheckBox();
                }
                return _inkSensorControl_CheckBox;
            }
        }
        DriveButtonCollectionControl _driveButtonCollectionControl = null;
        /// <summary>
        /// 驱动操作
        /// </summary>
        public DriveButtonCollectionControl DriveButtonCollectionControl
        {
            get
            {
                if (null == _driveButtonCollectionControl)
                {
                    _driveButtonCollectionControl = new DriveButtonCollectionControl();
                }
                return _driveButtonCollectionControl;
            }
        }
        #endregion 属性

        #region 构造函数
        public PeripheralTesterControl()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion 构造函数

        #region 界面初始化
        private void Initialize()
        {
            // None replaces the Font scaling mode set in InitializeComponent before the shared
            // font from GlobalOption is applied. The final size is then taken from the layout in
            // Initialize_Layout.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 1);
            layout.SetSpacing(4, 4);
            new GridData(InkSensorControl_CheckBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            new GridData(AutoMediaPositionSensorControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true).Layout = layout;
            new GridData(BottomSensorControl_CheckBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            // The drive buttons are added only when the configuration returns a non-null,
            // non-empty index list. For null or an empty array their property is never read, so
            // that control is never created.
            int[] ids = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get();
            if (null != ids && ids.Length > 0)
            {
                new GridData(DriveButtonCollectionControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            }
            new GridData(ManualPurgeInkControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;
            // Read after every child is attached, so the computed size takes all of them into
            // account.
            this.Size = layout.PreferredContainerSize;
        }
        #endregion 界面初始化

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose; base.Dispose then
        /// handles the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
