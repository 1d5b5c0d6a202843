/*
 * Builds a calibration screen with a column of buttons on the left and a titled pane on the right
 * whose content is swapped on each button click. The constructor builds the layout once. Each
 * button is created lazily the first time the layout reads its property. Every click handler
 * follows the same sequence: set the title text, clear the pane through ClearCenterControl, then
 * dock a new calibration panel into the pane. The Z axis and line location buttons depend on
 * configuration queries made at construction, and the debug button depends on a flag file existing
 * on disk. The debug panel is cached and survives pane clears, while the other panels are disposed
 * when replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

using log4net;

using Pelvilia.Pcs.DataType;
using System.IO;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationControl : UserControl
    {
        /// <summary>
        /// Backing field for the lazily created logger; stays null until the first log call.
        /// </summary>
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is the getter of this property, so its DeclaringType
                    // is this class and the logger is named after the class's full type name.
                    string name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        private static CalibrationControl _instance = null;
        /// <summary>
        /// The first read constructs the control and later reads return that same object; the
        /// public constructor can still create further independent instances.
        /// </summary>
        public static CalibrationControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CalibrationControl();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Created on first read of TitleOfCenterControl, which both the layout and every click
        /// handler go through.
        /// </summary>
        Label _titleOfCenterControl = null;

        /// <summary>
        /// Initialized with the field, before the constructor body runs, so it already exists when
        /// CreateCenterControl places it in the layout; handlers only swap its children and never
        /// replace the pane itself.
        /// </summary>
        UserControl _centerControl = new UserControl();
        /// <summary>
        /// Order matters: InitializeComponent sets AutoScaleMode.Font, and Initialize then
        /// overrides it to None before any child control is measured.
        /// </summary>
        public CalibrationControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Disables automatic scaling so the sizes computed from GetPreferredSize below are
            // kept as measured.
            this.AutoScaleMode = AutoScaleMode.None;
            // Set before the layout is built so the preferred sizes of the children are measured
            // with the global font.
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /// <summary>
        /// Places the button column on the left and the titled pane in the center with 8-pixel
        /// margins and spacing. The size is read from the layout only after both regions are
        /// attached, so it covers both of them.
        /// </summary>
        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(8, 8);
            // Assigning Layout on the BorderData is how each child is attached to the layout at
            // the given position.
            new BorderData(CreateLeftControl(), BorderLayoutPosition.Left).Layout = layout;
            new BorderData(CreateCenterControl(), BorderLayoutPosition.Center).Layout = layout;
            Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Puts the title label on top and the swappable pane below it, 10 pixels apart, and sizes
        /// the wrapper to the layout's preferred size.
        /// </summary>
        private UserControl CreateCenterControl()
        {
            UserControl container = new UserControl();
            BorderLayout layout = new BorderLayout(container);
            layout.SetSpacing(10, 10);
            new BorderData(TitleOfCenterControl, BorderLayoutPosition.Top).Layout = layout;
            new BorderData(CenterControl, BorderLayoutPosition.Center).Layout = layout;
            container.Size = layout.PreferredContainerSize;
            return container;
        }

        /// <summary>
        /// On first read, builds a gray label with yellow, centered text. Its initial text joins
        /// two localized strings, and it is sized to its preferred size plus 10 pixels of height.
        /// Click handlers later replace only the Text.
        /// </summary>
        public Label TitleOfCenterControl
        {
            get
            {
                if (_titleOfCenterControl == null)
                {
                    _titleOfCenterControl = new Label();
                    _titleOfCenterControl.BackColor = Color.Gray;
                    _titleOfCenterControl.ForeColor = Color.Yellow;
                    _titleOfCenterControl.TextAlign = ContentAlignment.MiddleCenter;

                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration));

                    _titleOfCenterControl.Text = LanguageResource.StringConnect(texts);

                    // Sizing happens after Text is set, so the measured size fits the initial
                    // caption.
                    Custom_AdjustControlSize(_titleOfCenterControl);

                    _titleOfCenterControl.Height += 10;
                }
                return _titleOfCenterControl;
            }
        }

        /// <summary>
        /// The font is assigned first so that GetPreferredSize measures with it; Size.Empty passes
        /// no size constraint to the measurement.
        /// </summary>
        private void Custom_AdjustControlSize(Control control)
        {
            control.Font = GlobalOption.Instance.Font;
            control.Size = control.GetPreferredSize(Size.Empty);
        }
        public UserControl CenterControl { get { return _centerControl; } }

        /// <summary>
        /// The children are copied to a list before clearing because disposing a child removes it
        /// from its parent collection, which would change the collection during the foreach. The
        /// debug panel is the only child not disposed, so the cached instance can be shown again.
        /// For wrapped panels, the ControlContainerView wrapper is the child that gets disposed.
        /// </summary>
        private void ClearCenterControl()
        {
            List<Control> removed = new List<Control>();
            foreach (Control c in CenterControl.Controls)
            {
                removed.Add(c);
            }
            CenterControl.Controls.Clear();
            foreach (Control c in removed)
            {
                // This comparison only matches because the debug panel is added to the pane
                // directly, not inside a wrapper.
                if (c != _calibrationControl_Debug)
                {
                    c.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds the debug button only when the flag file exists. The check runs once per left
        /// column build, which happens in the constructor.
        /// </summary>
        private void AddButton_Debug(GridLayout layout)
        {
            if (!File.Exists(@"e:\SRC\Sample_Debug_Flag_File_Workstation.txt"))
            {
                return;
            }

            new GridData(ButtonDebug, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
        }

        /// <summary>
        /// Stacks the buttons in a one-column grid in a fixed order: setting, step, mechanical,
        /// horizontal, optional Z axis, optional line location, check nozzle, nozzle abandon,
        /// optional debug. The grid is then nested in a second container with a vertical RowLayout
        /// aligned to Beginning, and that outer container is what the border layout receives.
        /// </summary>
        private UserControl CreateLeftControl()
        {
            UserControl container = new UserControl();
            container.Font = GlobalOption.Instance.Font;
            GridLayout gridLayout = new GridLayout(container, 1);
            gridLayout.SetSpacing(10, 10);
            new GridData(ButtonSetting, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(ButtonStep, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(ButtonMechanical, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(ButtonHorizontal, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            // Both configuration queries are made only while the column is built, so a later
            // change in their results does not add or remove buttons.
            if (GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                new GridData(Button_ZAxis, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            }
            if (GlobalConfigDLL.CaliConfig_LineLocation_ShowUI_LineLocation_Get())
            {
                new GridData(Button_LineLocation, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            }
            new GridData(ButtonCheckNozzle, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(Button_NozzleAbandon, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            AddButton_Debug(gridLayout);
            // Sizing happens after every button is added so the optional buttons are included.
            container.Size = gridLayout.PreferredContainerSize;

            UserControl usercontrol2 = new UserControl();
            RowLayout layout = new RowLayout(usercontrol2, Orientation.Vertical);
            layout.RowLayoutAlignment = RowLayoutAlignment.Beginning;
            new RowData(container).Layout = layout;
            usercontrol2.Size = layout.PreferredContainerSize;
            return usercontrol2;
        }

        Button _button_LineLocation = null;
        /// <summary>
        /// The button text joins the same two localized strings that the click handler later puts
        /// in the title, so both pairs must be changed together.
        /// </summary>
        public Button Button_LineLocation
        {
            get
            {
                if (_button_LineLocation == null)
                {
                    _button_LineLocation = new Button();
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.XmlConfig_Manual_Calibration_Line_Location));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CailbrationLocation_Line_Location_Setting));
                    _button_LineLocation.Text = LanguageResource.StringConnect(texts);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_LineLocation);
                    _button_LineLocation.Click += new EventHandler(_button_LineLocation_Click);
                }
                return _button_LineLocation;
            }
        }

        /// <summary>
        /// Each click creates a fresh line location panel, wraps it with
        /// ControlContainerView.CreateControlContainerView, docks the wrapper to fill the pane and
        /// adds it after the old content has been cleared and disposed.
        /// </summary>
        private void _button_LineLocation_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.XmlConfig_Manual_Calibration_Line_Location));
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CailbrationLocation_Line_Location_Setting));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);
            ClearCenterControl();
            ControlContainerView control = ControlContainerView.CreateControlContainerView(new CalibrationControl_LineLocation());
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        Button _button_ZAxis = null;
        /// <summary>
        /// The caption is the literal "Z" joined with the localized Z label; the click handler
        /// repeats the same pair for the title.
        /// </summary>
        public Button Button_ZAxis
        {
            get
            {
                if (_button_ZAxis == null)
                {
                    _button_ZAxis = new Button();
                    List<string> texts = new List<string>();
                    texts.Add("Z");
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Mechanical_Z));
                    _button_ZAxis.Text = LanguageResource.StringConnect(texts);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_ZAxis);
                    _button_ZAxis.Click += new EventHandler(_button_ZAxis_Click);
                }
                return _button_ZAxis;
            }
        }

        /// <summary>
        /// Follows the same title, clear, wrap and add sequence as the other handlers, with a new Z
        /// axis panel on each click.
        /// </summary>
        private void _button_ZAxis_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add("Z");
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Mechanical_Z));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);
            ClearCenterControl();
            ControlContainerView control = ControlContainerView.CreateControlContainerView(new CalibrationControl_ZAxis());
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        Button _buttonDebug = null;
        /// <summary>
        /// The caption "Debug" is a literal rather than a localized resource.
        /// </summary>
        public Button ButtonDebug
        {
            get
            {
                if (_buttonDebug == null)
                {
                    _buttonDebug = new Button();
                    _buttonDebug.Text = "Debug";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_buttonDebug);
                    _buttonDebug.Click += new EventHandler(_buttonDebug_Click);
                }
                return _buttonDebug;
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one adds the cached debug panel directly without a
        /// wrapper. Because ClearCenterControl spares that instance, its state is kept between
        /// visits.
        /// </summary>
        private void _buttonDebug_Click(object sender, EventArgs e)
        {
            TitleOfCenterControl.Text = "Debug";

            ClearCenterControl();

            Control control = CreatePatternDebugControl();
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        /// <summary>
        /// Returns the single cached instance rather than creating a new one.
        /// </summary>
        Control CreatePatternDebugControl()
        {
            return CalibrationControl_Debug;
        }

        CalibrationControl_Debug _calibrationControl_Debug = null;
        /// <summary>
        /// Created on first use and reused afterward; ClearCenterControl relies on the
        /// _calibrationControl_Debug field to recognize this instance.
        /// </summary>
        public CalibrationControl_Debug CalibrationControl_Debug
        {
            get
            {
                if (_calibrationControl_Debug == null)
                {
                    _calibrationControl_Debug = new CalibrationControl_Debug();
                }
                return _calibrationControl_Debug;
            }
        }

        Button _buttonSetting = null;
        public Button ButtonSetting
        {
            get
            {
                if (_buttonSetting == null)
                {
                    _buttonSetting = new Button();
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Setting_Common));
                    _buttonSetting.Text = LanguageResource.StringConnect(texts);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_buttonSetting);
                    _buttonSetting.Click += new EventHandler(_buttonSetting_Click);
                }
                return _buttonSetting;
            }
        }

        /// <summary>
        /// The title uses a different resource from the button caption, so the title and the
        /// caption differ for this entry.
        /// </summary>
        private void _buttonSetting_Click(object sender, EventArgs e)
        {
            TitleOfCenterControl.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Setting_CalibrationSetting);
            ClearCenterControl();
            ControlContainerView control = ControlContainerView.CreateControlContainerView(new CalibrationSettingControl());
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        Button _buttonHorizontal;
        /// <summary>
        /// Built through CreateButton, which applies the same font and sizing as the buttons built
        /// inline.
        /// </summary>
        public Button ButtonHorizontal
        {
            get
            {
                if (_buttonHorizontal == null)
                {
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationHorizontal));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
                    _buttonHorizontal = CreateButton(LanguageResource.StringConnect(texts));
                    _buttonHorizontal.Click += new EventHandler(_buttonHorizontal_Click);
                }
                return _buttonHorizontal;
            }
        }

        private void _buttonHorizontal_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationHorizontal));
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);

            ClearCenterControl();
            // This panel is added directly, without a ControlContainerView wrapper, so it is
            // disposed as-is on the next clear.
            Horizontal.CalibrationControl_Horizontal control = new UI.Calibration.Horizontal.CalibrationControl_Horizontal();
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        Button _buttonVertical;
        /// <summary>
        /// Built lazily like the other buttons and wired to _buttonVertical_Click, which shows a
        /// new vertical calibration panel.
        /// </summary>
        public Button ButtonVertical
        {
            get
            {
                if (_buttonVertical == null)
                {
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Calibration_Vertical));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
                    _buttonVertical = CreateButton(LanguageResource.StringConnect(texts));
                    _buttonVertical.Click += new EventHandler(_buttonVertical_Click);
                }
                return _buttonVertical;
            }
        }
        /// <summary>
        /// Any exception is logged and swallowed. If the exception occurs after ClearCenterControl,
        /// the title has already changed and the pane is left empty.
        /// </summary>
        private void _buttonCheckNozzle_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> texts = new List<string>();
                texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.XmlConfig_OffByHand_Value));
                texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Tip_Ass_NozzleHead));
                TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);

                ClearCenterControl();
                ControlContainerView control = ControlContainerView.CreateControlContainerView(new CalibrationControl_CheckNozzle());
                control.Dock = DockStyle.Fill;
                CenterControl.Controls.Add(control);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Creates a new vertical panel inside a ControlContainerView on each click, after clearing
        /// the previous content.
        /// </summary>
        private void _buttonVertical_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Calibration_Vertical));
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);

            ClearCenterControl();
            ControlContainerView control = ControlContainerView.CreateControlContainerView(new CalibrationControl_Vertical());
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        Button _buttonStep;
        public Button ButtonStep
        {
            get
            {
                if (_buttonStep == null)
                {
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationStep));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
                    _buttonStep = CreateButton(LanguageResource.StringConnect(texts));
                    _buttonStep.Click += new EventHandler(_buttonStep_Click);
                }
                return _buttonStep;
            }
        }

        Button _buttonMechanical = null;
        /// <summary>
        /// The caption is a single localized string, and its click handler reuses it for the title.
        /// </summary>
        public Button ButtonMechanical
        {
            get
            {
                if (_buttonMechanical == null)
                {
                    _buttonMechanical = CreateButton(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Calibration_Mechanical));
                    _buttonMechanical.Click += new EventHandler(_buttonMechanical_Click);
                }
                return _buttonMechanical;
            }
        }

        /// <summary>
        /// The mechanical panel is added directly, without a wrapper.
        /// </summary>
        private void _buttonMechanical_Click(object sender, EventArgs e)
        {
            TitleOfCenterControl.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_Calibration_Mechanical);
            ClearCenterControl();
            CalibrationControl_Mechanical control = new CalibrationControl_Mechanical();
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        /// <summary>
        /// The step panel is added directly, without a wrapper; the title repeats the button's
        /// two-string caption.
        /// </summary>
        private void _buttonStep_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationStep));
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ass_Tip_Setting));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);

            ClearCenterControl();
            CalibrationControl_Step control = new CalibrationControl_Step();
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        /// <summary>
        /// Sets the text before sizing, because SetFont_AdjustControlSize is applied to the button
        /// after its text is in place.
        /// </summary>
        private Button CreateButton(string text)
        {
            Button button = new Button();
            button.Text = text;

            GlobalOption.Instance.SetFont_AdjustControlSize(button);

            return button;
        }

        Button _buttonCheckNozzle = null;
        public Button ButtonCheckNozzle
        {
            get
            {
                if (_buttonCheckNozzle == null)
                {
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.XmlConfig_OffByHand_Value));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Tip_Ass_NozzleHead));
                    _buttonCheckNozzle = CreateButton(LanguageResource.StringConnect(texts));
                    _buttonCheckNozzle.Click += new EventHandler(_buttonCheckNozzle_Click);
                }
                return _buttonCheckNozzle;
            }
        }

        Button _button_NozzleAbandon = null;
        /// <summary>
        /// The caption joins the nozzle-head string and the abandon string in that order; the click
        /// handler builds the same pair for the title.
        /// </summary>
        public Button Button_NozzleAbandon
        {
            get
            {
                if (_button_NozzleAbandon == null)
                {
                    _button_NozzleAbandon = new Button();
                    List<string> texts = new List<string>();
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Tip_Ass_NozzleHead));
                    texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationNozzleAbandon));
                    _button_NozzleAbandon.Text = LanguageResource.StringConnect(texts);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_NozzleAbandon);
                    _button_NozzleAbandon.Click += new EventHandler(_button_NozzleAbandon_Click);
                }
                return _button_NozzleAbandon;
            }
        }

        /// <summary>
        /// The nozzle abandon panel is added directly, without a wrapper, and a new one is created
        /// on each click.
        /// </summary>
        private void _button_NozzleAbandon_Click(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Tip_Ass_NozzleHead));
            texts.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.UI_CalibrationNozzleAbandon));
            TitleOfCenterControl.Text = LanguageResource.StringConnect(texts);
            ClearCenterControl();
            CalibrationControl_NozzleAbandon control = new CalibrationControl_NozzleAbandon();
            control.Dock = DockStyle.Fill;
            CenterControl.Controls.Add(control);
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(true), then lets the base class
        /// dispose the control and its children, including whatever panel is currently in the pane.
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
        /// Assigned in InitializeComponent, so it is non-null for every instance after
        /// construction.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated setup; the AutoScaleMode it sets is replaced by Initialize right
        /// after this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

}
