/*
 * Edits the stored when-print auto-clean record: a master enable checkbox, then a panel with the
 * pass interval, a spit choice and, when a moisturizing device exists, a clean choice. Each
 * control is built lazily in its property getter. The getter loads the control's starting state
 * from the stored record before it subscribes the change handler, so loading never writes anything
 * back. Each handler reads the whole record from GlobalConfigDLL, changes one field and writes the
 * record back by ref, which keeps every other field as currently stored. The radio buttons decide
 * whether the spit panel or the clean panel can be edited, and the checkbox turns the whole panel
 * on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Common;

namespace Pelvilia.Pcs.UI.Config.PWC.AutoClean
{
    //_______________________________________________________________________________________//
    //
    //  --------------------------------------------------------
    //  视图名称       ： PWCAutoCleanControl_WhenPrint
    //  视图位置       ： 喷头维护的自动擦拭屏蔽。
    //  --------------------------------------------------------
    //  需关联的对象   ： SAutoCleanParam_WhenPrint
    //
    //_______________________________________________________________________________________//
    /// <summary>Pwc自动擦拭设定。</summary>
    public partial class PWCAutoCleanControl_WhenPrint : UserControl
    {
        /// <summary>
        /// Cached logger, created on the first read of the log property.
        /// </summary>
        log4net.ILog _log;

        //_______________________________________________________________________________________//
        //
        //    构造函数
        //_______________________________________________________________________________________//

        /// <summary>PWCAutoCleanControl_WhenPrint。</summary>
        public PWCAutoCleanControl_WhenPrint()
        {
            InitializeComponent();

            Initialize();
        }
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Inside the getter, GetCurrentMethod is the getter itself, so the logger is
                    // named after the full name of this class.
                    string name = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(name);
                }
                return _log;
            }
        }
        private void Initialize()
        {
            // The font is set before layout so that the preferred sizes are measured with it.
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // A single column stacks the enable checkbox above the main panel, in the order the
            // GridData entries are created.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            GridData gridData;
            gridData = new GridData(Enable_CheckBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            gridData.Layout = gridLayout;

            gridData = new GridData(AutoCleanMainControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
            gridData.Layout = gridLayout;

            // Reading the preferred size after both rows are registered sizes this control to fit
            // them plus the margins.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public UserControl AutoCleanMainControl
        {
            get
            {
                if (_autoCleanMainControl == null)
                {
                    _autoCleanMainControl = new UserControl();
                    // The panel starts disabled when the stored record is disabled. Disabling a
                    // container also disables everything inside it.
                    _autoCleanMainControl.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().enable;

                    // Two columns let the label and the interval box share one row. Entries that
                    // span two columns each take a full row.
                    GridLayout gridLayout = new GridLayout(_autoCleanMainControl, 2);
                    gridLayout.SetSpacing(4, 4);

                    GridData gridData;
                    gridData = new GridData(PassInterval_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
                    gridData.Layout = gridLayout;
                    gridData = new GridData(PassInterval_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1);
                    gridData.Layout = gridLayout;

                    // Rows run in order: the interval row, the spit radio button, the spit panel,
                    // then the optional clean radio button and clean panel.
                    gridData = new GridData(Spit_RadioButton, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                    gridData.Layout = gridLayout;
                    gridData = new GridData(PWCAutoCleanControl_Spit, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                    gridData.Layout = gridLayout;

                    // The clean choice is offered only with a moisturizing device. If the saved
                    // type is Clean and there is no device, neither radio button shows as
                    // checked.
                    if (GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
                    {
                        gridData = new GridData(Clean_RadioButton, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                        gridData.Layout = gridLayout;
                        gridData = new GridData(PWCCleanConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1);
                        gridData.Layout = gridLayout;
                    }

                    // The size is read after the optional clean rows, so the panel is shorter when
                    // there is no moisturizing device.
                    _autoCleanMainControl.Size = gridLayout.PreferredContainerSize;
                }
                return _autoCleanMainControl;
            }
        }
        UserControl _autoCleanMainControl;

        Label PassInterval_Label
        {
            get
            {
                if (_passInterval_Label == null)
                {
                    _passInterval_Label = new Label();
                    _passInterval_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pass_Interval);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_passInterval_Label);
                }
                return _passInterval_Label;
            }
        }
        Label _passInterval_Label;

        NumericUpDown PassInterval_Control
        {
            get
            {
                if (_passInterval_Control == null)
                {
                    _passInterval_Control = new NumericUpDown();
                    // The box accepts 1 to 3000 passes. It is filled from the stored record before
                    // the handler is attached.
                    _passInterval_Control.Minimum = 1;
                    _passInterval_Control.Maximum = 3000;
                    _passInterval_Control.TextAlign = HorizontalAlignment.Center;
                    StaticHelper.NumericUpDown_SetValue(_passInterval_Control, GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().passInterval);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_passInterval_Control);
                    // Subscribing last keeps the initial value assignment from saving.
                    _passInterval_Control.ValueChanged += _passInterval_Control_ValueChanged;
                }
                return _passInterval_Control;
            }
        }
        NumericUpDown _passInterval_Control;

        void _passInterval_Control_ValueChanged(object sender, EventArgs e)
        {
            // For example, when the user steps the value from 10 to 11, the latest stored record
            // is fetched, only passInterval becomes 11, and the record is written back.
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();
            // Value is a decimal, so it is cast to the int field of the record.
            autoCleanParam_WhenPrint.passInterval = (int)PassInterval_Control.Value;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);
        }

        public PWCAutoCleanControl_Clean PWCCleanConfigControl
        {
            get
            {
                if (_pwcCleanConfigControl == null)
                {
                    _pwcCleanConfigControl = new PWCAutoCleanControl_Clean();

                    // Editable only while the saved type is Clean. The spit panel follows the
                    // opposite rule.
                    _pwcCleanConfigControl.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().autoCleanType == EAutoCleanType.Clean;
                    // The index is loaded before subscribing, so setting it here does not write it
                    // back.
                    _pwcCleanConfigControl.Clean_SubItemIndex = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().clean_SubItemIndex;

                    _pwcCleanConfigControl.Event_Clean_SubItemIndex_Changed += _pwcCleanConfigControl_Event_Clean_SubItemIndex_Changed;
                }
                return _pwcCleanConfigControl;
            }
        }
        PWCAutoCleanControl_Clean _pwcCleanConfigControl;
        void _pwcCleanConfigControl_Event_Clean_SubItemIndex_Changed(object sender, EventArgs e)
        {
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();
            // Only clean_SubItemIndex is replaced. The rest of the record comes fresh from the
            // stored copy.
            autoCleanParam_WhenPrint.clean_SubItemIndex = PWCCleanConfigControl.Clean_SubItemIndex;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);
        }

        public RadioButton Clean_RadioButton
        {
            get
            {
                if (_clean_RadioButton == null)
                {
                    _clean_RadioButton = new RadioButton();
                    _clean_RadioButton.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean);

                    // The check state mirrors the stored type. It is set before the handler is
                    // attached, so loading does not save.
                    _clean_RadioButton.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().autoCleanType == EAutoCleanType.Clean;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_clean_RadioButton);
                    _clean_RadioButton.CheckedChanged += _clean_RadioButton_CheckedChanged;
                }

                return _clean_RadioButton;
            }
        }
        RadioButton _clean_RadioButton;

        void _clean_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();

            // Only the change to checked is handled. When this button is unchecked nothing
            // happens, so the newly checked button alone writes the type.
            if (Clean_RadioButton.Checked)
            {
                autoCleanParam_WhenPrint.autoCleanType = EAutoCleanType.Clean;
                // The panels are switched to match the rule used when they are created: the spit
                // panel is editable only for Spit and the clean panel only for Clean.
                this.PWCAutoCleanControl_Spit.Enabled = false;
                PWCCleanConfigControl.Enabled = true;

                // The write happens only on the checked branch, so an uncheck never changes the
                // stored type.
                GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);
            }
        }

        public PWCAutoCleanControl_Spit PWCAutoCleanControl_Spit
        {
            get
            {
                if (_pwcAutoCleanControl_Spit == null)
                {
                    _pwcAutoCleanControl_Spit = new PWCAutoCleanControl_Spit();
                    // Editable only while the saved type is Spit.
                    _pwcAutoCleanControl_Spit.Enabled = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().autoCleanType == EAutoCleanType.Spit;
                    // The stored spit parameters are handed to the panel before the change handler
                    // is attached.
                    _pwcAutoCleanControl_Spit.SPWCSpitParam = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().pwcSpitParam;
                    _pwcAutoCleanControl_Spit.Event_PWCSpitParam_Changed += _pwcAutoCleanControl_Spit_Event_PWCSpitParam_Changed;
                }
                return _pwcAutoCleanControl_Spit;
            }
        }
        PWCAutoCleanControl_Spit _pwcAutoCleanControl_Spit;
        void _pwcAutoCleanControl_Spit_Event_PWCSpitParam_Changed(object sender, EventArgs e)
        {
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();
            // The panel's whole spit parameter value replaces the stored one, while the other
            // fields of the record stay as read.
            autoCleanParam_WhenPrint.pwcSpitParam = this.PWCAutoCleanControl_Spit.SPWCSpitParam;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);
        }

        public RadioButton Spit_RadioButton
        {
            get
            {
                if (_spit_RadioButton == null)
                {
                    _spit_RadioButton = new RadioButton();
                    _spit_RadioButton.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_AutoSpit);

                    _spit_RadioButton.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().autoCleanType == EAutoCleanType.Spit;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_spit_RadioButton);
                    _spit_RadioButton.CheckedChanged += _spit_RadioButton_CheckedChanged;
                }

                return _spit_RadioButton;
            }
        }
        RadioButton _spit_RadioButton;

        void _spit_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();

            // This mirrors the clean handler: only becoming checked switches the type to Spit and
            // swaps which panel can be edited.
            if (Spit_RadioButton.Checked)
            {
                autoCleanParam_WhenPrint.autoCleanType = EAutoCleanType.Spit;
                this.PWCAutoCleanControl_Spit.Enabled = true;
                PWCCleanConfigControl.Enabled = false;

                GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);
            }
        }

        /// <summary>Enable_CheckBox。</summary>
        public CheckBox Enable_CheckBox
        {
            get
            {
                if (_enable_CheckBox == null)
                {
                    _enable_CheckBox = new CheckBox();
                    List<string> lstString = new List<string>();
                    // The caption joins two localized words through
                    // LanguageResource.StringConnect.
                    lstString.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Auto));
                    lstString.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean));
                    _enable_CheckBox.Text = LanguageResource.StringConnect(lstString);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_enable_CheckBox);
                    // The check state is loaded before the handler is attached, so building the
                    // checkbox does not trigger a save.
                    _enable_CheckBox.Checked = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get().enable;
                    _enable_CheckBox.CheckedChanged += _enable_CheckBox_CheckedChanged;
                }

                return _enable_CheckBox;
            }
        }
        /// <summary>_enable_CheckBox。</summary>
        CheckBox _enable_CheckBox;
        /// <summary>_enable_CheckBox_CheckedChanged。</summary>
        void _enable_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The record is saved first, and then the main panel's Enabled follows the value just
            // written.
            SAutoCleanParam_WhenPrint autoCleanParam_WhenPrint = GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Get();
            autoCleanParam_WhenPrint.enable = Enable_CheckBox.Checked;
            GlobalConfigDLL.PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref autoCleanParam_WhenPrint);

            // Only the container is toggled. The spit and clean panels keep their own Enabled
            // flags, so turning auto clean back on restores the earlier spit or clean choice.
            AutoCleanMainControl.Enabled = autoCleanParam_WhenPrint.enable;
        }

        //_______________________________________________________________________________________//
        //
        //    Dispose
        //_______________________________________________________________________________________//

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
