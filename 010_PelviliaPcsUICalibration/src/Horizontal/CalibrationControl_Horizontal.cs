/*
 * Hosts the horizontal calibration screen: a shared HorizontalSettingControl sits at the top and a
 * tab control fills the rest, with one page each for left-to-right, right-to-left and
 * bidirectional calibration. Every child control is created lazily by its property getter, so the
 * first read creates it and later reads return that same instance. That sharing is the point: the
 * same HorizontalSettingControl is shown at the top and passed to all three calibration controls,
 * and the two unidirectional controls also receive the same HorizonData object. Initialize_Layout
 * reads these properties, which triggers their creation, and then sizes the control from the
 * layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using log4net;

using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    /// <summary>
    /// CalibrationControl_Horizontal
    /// </summary>
    public class CalibrationControl_Horizontal : UserControl
    {
        private IContainer components;

        #region _OTHERs
        /// <summary>
        /// The logger is created on first use rather than in the constructor. Its name comes by
        /// reflection from the type that declares this getter, so log output is keyed by this
        /// class's full type name.
        /// </summary>
        ILog _log;
        private ILog log {
            get {
                if (_log == null) {
                    String PGM = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(PGM);
                }
                return _log;
            }
        }
        #endregion

        #region CONSTRUCTORs
        /// <summary>
        /// CalibrationControl_Horizontal
        /// </summary>
        public CalibrationControl_Horizontal()
        {
            // InitializeComponent runs first so the components container and AutoScaleMode exist
            // before Initialize builds and sizes the child controls.
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region PROCEDURE
        private void Initialize()
        {
            Initialize_Layout();
        }

        /// <summary>
        /// Initialize_Layout
        /// </summary>
        private void Initialize_Layout()
        {
            // Each BorderData registers its control through the Layout initializer, so no variable
            // is kept. The reads of HorizontalSettingControl and CustomTabControl here are what
            // first create those controls.
            BorderLayout borderLayout = new BorderLayout(this);
            borderLayout.SetSpacing(4, 4);
            new BorderData(HorizontalSettingControl, BorderLayoutPosition.Top) { Layout = borderLayout };
            new BorderData(CustomTabControl, BorderLayoutPosition.Center) { Layout = borderLayout };

            // The size is taken only after both children are registered, so it covers the settings
            // panel on top, the tab control below and the 4-pixel spacing.
            Size = borderLayout.PreferredContainerSize;
        }
        #endregion

        #region PROPERTY
        TabControl _customTabControl;
        /// <summary>
        /// 自訂義盛裝CalibrationControl的容器
        /// </summary>
        public TabControl CustomTabControl
        {
            get
            {
                // The tab control and its three pages are built once; every later read returns the
                // same tab control.
                if (_customTabControl == null)
                {
                    _customTabControl = new TabControl();
                    _customTabControl.Font = GlobalOption.Instance.Font;
                    TabPage tabPage = null;
                    ControlContainerView controlContainerView = null;
                    // accSize is overwritten on the first page with the larger of the tab
                    // control's and the page's width and height, so the 100x100 start value is not
                    // used as a minimum.
                    Size accSize = new Size(100, 100);

                    // All three pages follow the same steps: wrap the calibration control in a
                    // container view, size the page to that view, grow the tab control to fit,
                    // then add the page.
                    controlContainerView = ControlContainerView.CreateControlContainerView(UniDirControl_Left2Right);
                    controlContainerView.Dock = DockStyle.Fill;
                    tabPage = new TabPage();
                    tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Left_To_Right);
                    tabPage.ClientSize = controlContainerView.Size;
                    tabPage.Controls.Add(controlContainerView);
                    // Width and height grow separately. For example, with the tab control at
                    // 200x150 and the page at 300x100, the client size becomes 300x150, so adding
                    // a smaller page never shrinks the tab control.
                    accSize.Width = Math.Max(_customTabControl.Width, tabPage.Width);
                    accSize.Height = Math.Max(_customTabControl.Height, tabPage.Height);
                    _customTabControl.ClientSize = accSize;
                    _customTabControl.TabPages.Add(tabPage);

                    controlContainerView = ControlContainerView.CreateControlContainerView(UniDirControl_Right2Left);
                    controlContainerView.Dock = DockStyle.Fill;
                    tabPage = new TabPage();
                    tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Right_To_Left);
                    tabPage.ClientSize = controlContainerView.Size;
                    tabPage.Controls.Add(controlContainerView);
                    accSize.Width = Math.Max(_customTabControl.Width, tabPage.Width);
                    accSize.Height = Math.Max(_customTabControl.Height, tabPage.Height);
                    _customTabControl.ClientSize = accSize;
                    _customTabControl.TabPages.Add(tabPage);

                    // The bidirectional page wraps BidirControl, which is built without
                    // HorizonData.
                    controlContainerView = ControlContainerView.CreateControlContainerView(BidirControl);
                    controlContainerView.Dock = DockStyle.Fill;
                    tabPage = new TabPage();
                    tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bidirection);
                    tabPage.ClientSize = controlContainerView.Size;
                    tabPage.Controls.Add(controlContainerView);
                    accSize.Width = Math.Max(_customTabControl.Width, tabPage.Width);
                    accSize.Height = Math.Max(_customTabControl.Height, tabPage.Height);
                    _customTabControl.ClientSize = accSize;
                    _customTabControl.TabPages.Add(tabPage);
                }
                return _customTabControl;
            }
        }

        /// <summary>
        /// BidirControl的內容源頭
        /// </summary>
        CalibrationControl_Horizontal_Bidir _bidirControl;
        /// <summary>
        /// BidirControl
        /// </summary>
        public CalibrationControl_Horizontal_Bidir BidirControl
        {
            get
            {
                if (_bidirControl == null)
                    _bidirControl = new CalibrationControl_Horizontal_Bidir(HorizontalSettingControl);
                return _bidirControl;
            }
        }

        /// <summary>
        /// 此控制項與UniDirControl_Right2Left,UniDirControl_Left2Right共用自己類別中的_data值
        /// </summary>
        HorizonData _horizonData;
        /// <summary>
        /// HorizonData
        /// </summary>
        public HorizonData HorizonData
        {
            get
            {
                // A single instance per control. Both unidirectional controls receive this object,
                // so values one of them writes are visible to the other.
                if (_horizonData == null)
                    _horizonData = new HorizonData();
                return _horizonData;
            }
        }

        /// <summary>
        /// UniDirControl_Right2Left的內容源頭
        /// </summary>
        CalibrationControl_Horizontal_Unidir _uniDirControl_Right2Left;
        /// <summary>
        /// UniDirControl_Right2Left
        /// </summary>
        public CalibrationControl_Horizontal_Unidir UniDirControl_Right2Left
        {
            get
            {
                if (_uniDirControl_Right2Left == null)
                    _uniDirControl_Right2Left = new CalibrationControl_Horizontal_Unidir(HorizonData, ECaliHorizonSubType.Right2Left, HorizontalSettingControl);
                return _uniDirControl_Right2Left;
            }
        }

        /// <summary>
        /// UniDirControl_Left2Right
        /// </summary>
        CalibrationControl_Horizontal_Unidir _uniDirControl_Left2Right;
        /// <summary>
        /// UniDirControl_Left2Right的內容源頭
        /// </summary>
        public CalibrationControl_Horizontal_Unidir UniDirControl_Left2Right
        {
            get
            {
                if (_uniDirControl_Left2Right == null)
                    _uniDirControl_Left2Right = new CalibrationControl_Horizontal_Unidir(HorizonData, ECaliHorizonSubType.Left2Right, HorizontalSettingControl);
                return _uniDirControl_Left2Right;
            }
        }

        /// <summary>
        /// HorizontalSettingControl
        /// </summary>
        HorizontalSettingControl _horizontalSettingControl;
        /// <summary>
        /// HorizontalSettingControl
        /// </summary>
        public HorizontalSettingControl HorizontalSettingControl
        {
            get
            {
                if (_horizontalSettingControl == null)
                    _horizontalSettingControl = new HorizontalSettingControl();
                return _horizontalSettingControl;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose (disposing true), not on the
            // finalizer path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
