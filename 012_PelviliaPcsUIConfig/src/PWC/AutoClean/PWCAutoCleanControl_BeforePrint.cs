/*
 * Builds the before-print automatic cleaning settings panel: an enable check box above a container
 * that holds a spit option with its parameter control and, only when a head moisturizing device
 * exists, a clean option with its control. Each child is created lazily by its property getter.
 * The getter reads the child's initial state from the stored before-print auto-clean parameters
 * and then hooks its change event. Each handler fetches the current parameters, changes only the
 * field it owns and writes the whole set back, so values set by other controls are kept. The radio
 * buttons choose which parameter control is enabled, and the check box enables or disables the
 * whole container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.PWC.AutoClean
{
    /// <summary>
    /// 打印前自动清洗界面
    /// </summary>
    public partial class PWCAutoCleanControl_BeforePrint : UserControl
    {
        #region 成员变量

        /// <summary>
        /// 日志记录
        /// </summary>
        private log4net.ILog _log;

        #endregion

        #region 控件、ui

        /// <summary>
        /// 自动清洗界面主控件
        /// </summary>
        private UserControl _autoCleanMainControl;
        /// <summary>
        /// 清喷头控件
        /// </summary>
        private PWCAutoCleanControl_Clean _pwcCleanConfigControl;
        /// <summary>
        /// 清洗radiobutton
        /// </summary>
        private RadioButton _clean_RadioButton;

        /// <summary>
        /// 喷头保湿控件
        /// </summary>
        private PWCAutoCleanControl_Spit _pwcAutoCleanControl_Spit;
        /// <summary>
        /// 喷头保湿radiobutton
        /// </summary>
        private RadioButton _spit_RadioButton;
        /// <summary>
        /// 启动的CheckBox
        /// </summary>
        private CheckBox _enable_CheckBox;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public PWCAutoCleanControl_BeforePrint()
        {
            // Designer setup runs first so that Initialize applies the font and the computed
            // layout size after the designer's scaling mode is in place.
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 日志记录
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                // The logger is created on first use and then cached. Its name is the full name of
                // the type that declares this getter, which is this control's class.
                if (_log == null)
                {
                    System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
                    string class_name = methodBase.DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(class_name);
                }
                return _log;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        void Initialize()
        {
            // The font is applied before Initialize_Layout, so the preferred size computed there
            // is measured with it.
            Font = GlobalOption.Instance.Font;

            //初始化布局
            Initialize_Layout();
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        void Initialize_Layout()
        {
            // In this single-column grid the enable check box takes the first row and the cleaning
            // container sits below it. Reading the two properties here is what first creates them,
            // along with every child that the container getter creates in turn.
            var layout_panelMain = new Pelvilia.Common.UI.Layout.GridLayout(this, 1);
            layout_panelMain.SetSpacing(4, 4);
            layout_panelMain.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(this.Enable_CheckBox, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                true, false, 1, 1) { Layout = layout_panelMain };

            new Pelvilia.Common.UI.Layout.GridData(this.AutoCleanMainControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                true, false, 1, 1) { Layout = layout_panelMain };

            // The control takes the size the grid reports for its content, and that size depends
            // on whether the clean rows were added.
            Size = layout_panelMain.PreferredContainerSize;
        }

        #region 控件/ui

        /// <summary>
        /// 自动清洗界面主控件
        /// </summary>
        public UserControl AutoCleanMainControl
        {
            get
            {
                if (_autoCleanMainControl == null)
                {
                    // The container is built once. Its Enabled state mirrors the stored enable
                    // flag, and a disabled WinForms container disables all its children, so a
                    // cleared check box greys out both options and their parameter controls.
                    _autoCleanMainControl = new UserControl();

                    _autoCleanMainControl.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().enable;

                    //布局
                    Pelvilia.Common.UI.Layout.GridLayout layout_panelMain = new Pelvilia.Common.UI.Layout.GridLayout(_autoCleanMainControl, 2);
                    layout_panelMain.SetSpacing(4, 4);

                    // Each entry is given a span of 2 in this two-column grid, so every radio
                    // button and parameter control gets a row of its own.
                    new Pelvilia.Common.UI.Layout.GridData(this.Spit_RadioButton, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                            true, false, 2, 1) { Layout = layout_panelMain };

                    new Pelvilia.Common.UI.Layout.GridData(PWCAutoCleanControl_Spit, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                            true, false, 2, 1) { Layout = layout_panelMain };


                    //判断湿盖是否存在
                    if(GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
                    {
                        new Pelvilia.Common.UI.Layout.GridData(this.Clean_RadioButton, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                            true, false, 2, 1) { Layout = layout_panelMain };

                        new Pelvilia.Common.UI.Layout.GridData(PWCCleanConfigControl, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Top,
                            true, false, 2, 1) { Layout = layout_panelMain };
                    }

                    // The size is taken after all rows are added, so the two-row and four-row
                    // layouts get different heights.
                    _autoCleanMainControl.Size = layout_panelMain.PreferredContainerSize;
                }
                return _autoCleanMainControl;
            }
        }
 
        /// <summary>
        /// 清喷头控件
        /// </summary>
        public PWCAutoCleanControl_Clean PWCCleanConfigControl
        {
            get
            {
                if (_pwcCleanConfigControl == null)
                {
                    _pwcCleanConfigControl = new PWCAutoCleanControl_Clean();
                    // The control is enabled only when the stored type is Clean. For example, a
                    // stored type of Spit creates it disabled, and a type that is neither Clean
                    // nor Spit leaves both parameter controls disabled.
                    _pwcCleanConfigControl.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().autoCleanType == EAutoCleanType.Clean;
                    _pwcCleanConfigControl.Clean_SubItemIndex = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().clean_SubItemIndex;
                    // The handler is hooked after the stored index is assigned, so the initial
                    // load is not written back and only later changes are.
                    _pwcCleanConfigControl.Event_Clean_SubItemIndex_Changed += new EventHandler(_pwcCleanConfigControl_Event_Clean_SubItemIndex_Changed);
                }
                return _pwcCleanConfigControl;
            }
        }

        private void _pwcCleanConfigControl_Event_Clean_SubItemIndex_Changed(object sender, EventArgs e)
        {
            // Reads the full parameter set, replaces only the clean sub item index and writes the
            // set back, which leaves the enable flag, the type and the spit settings as stored.
            SAutoCleanParam_BeforePrint sAutoCleanParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get();
            sAutoCleanParam.clean_SubItemIndex = PWCCleanConfigControl.Clean_SubItemIndex;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref sAutoCleanParam);
        }
 
        /// <summary>
        /// 清洗radiobutton
        /// </summary>
        public RadioButton Clean_RadioButton
        {
            get
            {
                if (_clean_RadioButton == null)
                {
                    _clean_RadioButton = new RadioButton();
                    _clean_RadioButton.Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Clean);
                    // The button is checked from the stored type before CheckedChanged is hooked,
                    // so building it does not write anything back.
                    _clean_RadioButton.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().autoCleanType == EAutoCleanType.Clean;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_clean_RadioButton);

                    _clean_RadioButton.CheckedChanged += new EventHandler(_clean_RadioButton_CheckedChanged);
                }
                return _clean_RadioButton;
            }
        }

        private void _clean_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button that becomes unchecked. The Checked test
            // makes sure that only the newly selected option stores its type and swaps which
            // parameter control is enabled, so one selection produces one write.
            SAutoCleanParam_BeforePrint sAutoCleanParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get();
            if (Clean_RadioButton.Checked)
            {
                sAutoCleanParam.autoCleanType = EAutoCleanType.Clean;
                PWCAutoCleanControl_Spit.Enabled = false;
                PWCCleanConfigControl.Enabled = true;
                GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref sAutoCleanParam);
            }
        }
 
        /// <summary>
        /// 喷头保湿控件
        /// </summary>
        public PWCAutoCleanControl_Spit PWCAutoCleanControl_Spit
        {
            get
            {
                if (_pwcAutoCleanControl_Spit == null)
                {
                    _pwcAutoCleanControl_Spit = new PWCAutoCleanControl_Spit();
                    _pwcAutoCleanControl_Spit.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().autoCleanType == EAutoCleanType.Spit;
                    // The stored spit parameters are loaded before the change event is subscribed,
                    // so this first assignment is not echoed back into the configuration.
                    _pwcAutoCleanControl_Spit.SPWCSpitParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().pwcSpitParam;
                    _pwcAutoCleanControl_Spit.Event_PWCSpitParam_Changed += new EventHandler(_pwcAutoCleanControl_Spit_Event_PWCSpitParam_Changed);
                }
                return _pwcAutoCleanControl_Spit;
            }
        }

        private void _pwcAutoCleanControl_Spit_Event_PWCSpitParam_Changed(object sender, EventArgs e)
        {
            // Uses the same read-modify-write as the clean index handler, but replaces only the
            // spit parameters.
            SAutoCleanParam_BeforePrint sAutoCleanParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get();
            sAutoCleanParam.pwcSpitParam = PWCAutoCleanControl_Spit.SPWCSpitParam;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref sAutoCleanParam);
        }
 
        /// <summary>
        /// 喷头保湿radiobutton
        /// </summary>
        public RadioButton Spit_RadioButton
        {
            get
            {
                if (_spit_RadioButton == null)
                {
                    _spit_RadioButton = new RadioButton();
                    _spit_RadioButton.Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Spit);
                    // Mirrors the clean button: it is checked only for a stored type of Spit.
                    _spit_RadioButton.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().autoCleanType == EAutoCleanType.Spit;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_spit_RadioButton);

                    _spit_RadioButton.CheckedChanged += new EventHandler(_spit_RadioButton_CheckedChanged);
                }
                return _spit_RadioButton;
            }
        }

        private void _spit_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SAutoCleanParam_BeforePrint sAutoCleanParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get();
            // Mirrors the clean handler. Selecting spit enables the spit control, disables the
            // clean control and stores the type as Spit.
            if (Spit_RadioButton.Checked)
            {
                sAutoCleanParam.autoCleanType = EAutoCleanType.Spit;
                PWCAutoCleanControl_Spit.Enabled = true;
                PWCCleanConfigControl.Enabled = false;
                GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref sAutoCleanParam);
            }
        }
 
        /// <summary>
        /// 启动的CheckBox
        /// </summary>
        public CheckBox Enable_CheckBox
        {
            get
            {
                if (_enable_CheckBox == null)
                {
                    _enable_CheckBox = new CheckBox();
                    List<string> strs = new List<string>();
                    // The label joins two localized strings through the language resource
                    // connector: the before-print text followed by the word for clean.
                    strs.Add(FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.ELSRID_AutoCleanControl_BeforePrint));
                    strs.Add(FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Clean));
                    _enable_CheckBox.Text = DataType.Option.Language.LanguageResource.StringConnect(strs);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_enable_CheckBox);

                    // The initial state comes from the stored enable flag. The handler is attached
                    // afterwards, so this assignment does not trigger a write.
                    _enable_CheckBox.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get().enable;
                    _enable_CheckBox.CheckedChanged += new EventHandler(_enable_CheckBox_CheckedChanged);
                }
                return _enable_CheckBox;
            }
        }

        private void _enable_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The new flag is stored first, and then the whole container is enabled or disabled to
            // match, which keeps the panel state and the stored flag in step.
            SAutoCleanParam_BeforePrint sAutoCleanParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Get();
            sAutoCleanParam.enable = Enable_CheckBox.Checked;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref sAutoCleanParam);

            AutoCleanMainControl.Enabled = sAutoCleanParam.enable;
        }

        #endregion

        #endregion
    }
}
