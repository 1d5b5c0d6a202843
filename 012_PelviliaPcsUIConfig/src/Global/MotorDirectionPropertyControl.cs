/*
 * Shows, for each axis that GlobalConfigDLL.AxisEnableParam enables, a label and two radio buttons
 * for the motor board zero direction of X, Y, Z or M5. It also writes the choice back to
 * GlobalConfigDLL. Every child control is built lazily by its property getter, which reads the
 * current SZeroMotorBoardDirection to set its initial check. Initialize_Layout places the axis
 * panels in a titled group box in the order X, Y, Z, M5. When any radio button becomes checked,
 * UpdateUIValue_2_Config rebuilds all four axis fields from the buttons and stores the struct in
 * one set call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Global {
    /// <summary>
    /// Each axis panel is its own UserControl, so in WinForms its two radio buttons form a separate
    /// mutually exclusive group, and checking one axis never unchecks another.
    /// </summary>
    public class MotorDirectionPropertyControl : UserControl {
        #region 成员变量
        private ILog _log;
        /// <summary>
        /// These control fields stay null until their property getter first runs, and later calls
        /// return the same instance.
        /// </summary>
        private UserControl _motorControl_M5;
        private Label _label_M5;
        private RadioButton _radioButton_M5_Inside;
        private RadioButton _radioButton_M5_Outside;
        private UserControl _motorControl_Z;
        private Label _label_Z;
        private RadioButton _radioButton_Z_Up;
        private RadioButton _radioButton_Z_Down;
        private UserControl _motorControl_Y;
        private Label _label_Y;
        private RadioButton _radioButton_Y_Back;
        private RadioButton _radioButton_Y_Front;
        private UserControl _motorControl_X;
        private RadioButton _radioButton_X_Right;
        private RadioButton _radioButton_X_Left;
        private Label _label_X;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent runs first so the container and AutoScaleMode exist before
        /// Initialize adds the group box.
        /// </summary>
        public MotorDirectionPropertyControl() {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region 属性函数
        /// <summary>
        /// The logger is created on first use and named after the declaring type, which
        /// GetCurrentMethod resolves to this class.
        /// </summary>
        private ILog log {
            get {
                if (_log == null) {
                    string str = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(str);
                }
                return _log;
            }
        }
        #endregion

        #region 函数
        /// <summary>
        /// The font is set on the control itself before the child controls are built.
        /// </summary>
        private void Initialize() {
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /// <summary>
        /// An axis whose enable flag is false is not added here, yet its panel can still be created
        /// later because UpdateUIValue_2_Config reads the buttons of every axis.
        /// </summary>
        private void Initialize_Layout() {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;

            // The group box title joins two localized resource strings through
            // LanguageResource.StringConnect.
            List<string> m_strLocal_List = new List<string>();
            m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)170));
            m_strLocal_List.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)72));
            groupBox.Text = LanguageResource.StringConnect(m_strLocal_List);

            GridLayout gridLayout = new GridLayout(groupBox, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            // Each enabled axis panel is created by its getter and attached to the one-column
            // grid. The X, Y, Z, M5 order of these checks fixes the order of the panels.
            if (GlobalConfigDLL.AxisEnableParam.x == true) {
                GridData gridData_X = new GridData(MotorControl_X, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true);
                gridData_X.Layout = gridLayout;
            }
            if (GlobalConfigDLL.AxisEnableParam.y == true) {
                GridData gridData_Y = new GridData(MotorControl_Y, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true);
                gridData_Y.Layout = gridLayout;
            }
            if (GlobalConfigDLL.AxisEnableParam.z == true) {
                GridData gridData_Z = new GridData(MotorControl_Z, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true);
                gridData_Z.Layout = gridLayout;
            }
            if (GlobalConfigDLL.AxisEnableParam.m5 == true) {
                GridData gridData_M5 = new GridData(MotorControl_M5, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true);
                gridData_M5.Layout = gridLayout;
            }

            // ClientSize must be set before Size is read, so that the outer control takes the full
            // group box size, including its border and title.
            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }
        #endregion



        #region UI 1 - 五轴方向
        /// <summary>
        /// 五轴方向
        /// </summary>
        public UserControl MotorControl_M5 {
            // The first read builds the panel and its label and buttons, which also reads the
            // config.
            get {
                if (_motorControl_M5 == null) {
                    _motorControl_M5 = new UserControl();

                    GridLayout gridLayout = new GridLayout(_motorControl_M5, 2, true);
                    gridLayout.SetSpacing(4, 4);

                    // Only the label gets the 2, 1 arguments, in this grid created with 2. The two
                    // radio buttons follow it with default placement.
                    GridData gridData = new GridData(Label_M5, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_M5_Inside, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_M5_Outside, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    // The panel is sized to the grid's preferred size, which the outer grid then
                    // uses.
                    _motorControl_M5.Size = gridLayout.PreferredContainerSize;
                }
                return _motorControl_M5;
            }
        }

        /// <summary>
        /// The axis name is a fixed literal, while the button texts come from the localized string
        /// resources.
        /// </summary>
        public Label Label_M5 {
            get {
                if (_label_M5 == null) {
                    _label_M5 = new Label();
                    _label_M5.Text = "M5";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_M5);
                }
                return _label_M5;
            }
        }

        /// <summary>
        /// Checked when the stored m5 direction is Outside2Inside.
        /// </summary>
        public RadioButton RadioButton_M5_Inside {
            get {
                if (_radioButton_M5_Inside == null) {
                    _radioButton_M5_Inside = new RadioButton();
                    _radioButton_M5_Inside.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)132);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_M5_Inside);

                    // Each button getter does its own fresh read of the direction struct, so the
                    // initial state is whatever the config holds at first access.
                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_M5_Inside.Checked = _ZeroMotorBoardDirection.m5 == EScanDirection_M5.Outside2Inside ? true : false;

                    // The handler is attached only after Checked is set, so setting the initial
                    // state does not write back to the config.
                    _radioButton_M5_Inside.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_M5_Inside;
            }
        }
        
        /// <summary>
        /// Checked when the stored m5 is Inside2Outside. If m5 holds any other value, neither M5
        /// button starts checked.
        /// </summary>
        public RadioButton RadioButton_M5_Outside {
            get {
                if (_radioButton_M5_Outside == null) {
                    _radioButton_M5_Outside = new RadioButton();
                    _radioButton_M5_Outside.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)190);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_M5_Outside);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_M5_Outside.Checked = _ZeroMotorBoardDirection.m5 == EScanDirection_M5.Inside2Outside ? true : false;

                    _radioButton_M5_Outside.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_M5_Outside;
            }
        }
        #endregion

        #region UI 2 - Z轴方向
        /// <summary>
        /// Z轴方向
        /// </summary>
        public UserControl MotorControl_Z {
            get {
                if (_motorControl_Z == null) {
                    _motorControl_Z = new UserControl();

                    GridLayout gridLayout = new GridLayout(_motorControl_Z, 2, true);
                    gridLayout.SetSpacing(4, 4);

                    GridData gridData = new GridData(Label_Z, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_Z_Up, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_Z_Down, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    _motorControl_Z.Size = gridLayout.PreferredContainerSize;
                }
                return _motorControl_Z;
            }
        }

        public Label Label_Z {
            get {
                if (_label_Z == null) {
                    _label_Z = new Label();
                    _label_Z.Text = "Z";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Z);
                }
                return _label_Z;
            }
        }

        /// <summary>
        /// Checked when the stored z is Down2Up. Z_Down is its partner for Up2Down.
        /// </summary>
        public RadioButton RadioButton_Z_Up {
            get {
                if (_radioButton_Z_Up == null) {
                    _radioButton_Z_Up = new RadioButton();
                    _radioButton_Z_Up.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)290);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Z_Up);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    // For example, a stored z of Up2Down leaves this button unchecked and
                    // RadioButton_Z_Down checked.
                    _radioButton_Z_Up.Checked = _ZeroMotorBoardDirection.z == EScanDirection_Z.Down2Up ? true : false;

                    _radioButton_Z_Up.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_Z_Up;
            }
        }

        public RadioButton RadioButton_Z_Down {
            get {
                if (_radioButton_Z_Down == null) {
                    _radioButton_Z_Down = new RadioButton();
                    _radioButton_Z_Down.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)74);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Z_Down);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_Z_Down.Checked = _ZeroMotorBoardDirection.z == EScanDirection_Z.Up2Down ? true : false;

                    _radioButton_Z_Down.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_Z_Down;
            }
        }
        #endregion

        #region UI 3 - Y轴方向
        /// <summary>
        /// Y轴方向
        /// </summary>
        public UserControl MotorControl_Y {
            get {
                if (_motorControl_Y == null) {
                    _motorControl_Y = new UserControl();

                    GridLayout gridLayout = new GridLayout(_motorControl_Y, 2, true);
                    gridLayout.SetSpacing(4, 4);

                    GridData gridData = new GridData(Label_Y, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_Y_Back, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_Y_Front, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    _motorControl_Y.Size = gridLayout.PreferredContainerSize;
                }
                return _motorControl_Y;
            }
        }

        public Label Label_Y {
            get {
                if (_label_Y == null) {
                    _label_Y = new Label();
                    _label_Y.Text = "Y";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Y);
                }
                return _label_Y;
            }
        }

        /// <summary>
        /// Checked when the stored y is Front2Back. Y_Front covers Back2Front.
        /// </summary>
        public RadioButton RadioButton_Y_Back {
            get {
                if (_radioButton_Y_Back == null) {
                    _radioButton_Y_Back = new RadioButton();
                    _radioButton_Y_Back.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)23);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Y_Back);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_Y_Back.Checked = _ZeroMotorBoardDirection.y == EScanDirection_Y.Front2Back ? true : false;

                    _radioButton_Y_Back.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_Y_Back;
            }
        }

        /// <summary>
        /// Uses the same read, check and subscribe order as the other radio getters, so the initial
        /// state never triggers a write.
        /// </summary>
        public RadioButton RadioButton_Y_Front {
            get {
                if (_radioButton_Y_Front == null) {
                    _radioButton_Y_Front = new RadioButton();
                    _radioButton_Y_Front.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)102);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Y_Front);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_Y_Front.Checked = _ZeroMotorBoardDirection.y == EScanDirection_Y.Back2Front ? true : false;

                    _radioButton_Y_Front.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_Y_Front;
            }
        }
        #endregion

        #region UI 4 - X轴方向
        /// <summary>
        /// X轴方向
        /// </summary>
        public UserControl MotorControl_X {
            get {
                if (_motorControl_X == null) {
                    _motorControl_X = new UserControl();

                    GridLayout gridLayout = new GridLayout(_motorControl_X, 2, true);
                    gridLayout.SetSpacing(4, 4);

                    GridData gridData = new GridData(Label_X, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_X_Left, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    gridData = new GridData(RadioButton_X_Right, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center);
                    gridData.Layout = gridLayout;

                    _motorControl_X.Size = gridLayout.PreferredContainerSize;
                }
                return _motorControl_X;
            }
        }

        /// <summary>
        /// Checked when the stored x is Left2Right. X_Left covers Right2Left.
        /// </summary>
        public RadioButton RadioButton_X_Right {
            get {
                if (_radioButton_X_Right == null) {
                    _radioButton_X_Right = new RadioButton();
                    _radioButton_X_Right.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)239);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_X_Right);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_X_Right.Checked = _ZeroMotorBoardDirection.x == EScanDirection_X.Left2Right ? true : false;

                    _radioButton_X_Right.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_X_Right;
            }
        }

        public RadioButton RadioButton_X_Left {
            get {
                if (_radioButton_X_Left == null) {
                    _radioButton_X_Left = new RadioButton();
                    _radioButton_X_Left.Text = FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId)140);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_X_Left);

                    SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();
                    _radioButton_X_Left.Checked = _ZeroMotorBoardDirection.x == EScanDirection_X.Right2Left ? true : false;

                    _radioButton_X_Left.CheckedChanged += new EventHandler(_radioButton_CheckedChanged);
                }
                return _radioButton_X_Left;
            }
        }

        /// <summary>
        /// The one shared handler for all eight radio buttons. Switching a pair raises
        /// CheckedChanged on both buttons.
        /// </summary>
        private void _radioButton_CheckedChanged(object sender, EventArgs e) {
            // The unchecking event is ignored, so one switch causes only one write, from the newly
            // checked button.
            if ((sender as RadioButton).Checked == false) return;

            UpdateUIValue_2_Config();
        }
        /// <summary>
        /// Rebuilds every axis from the button states, not just the axis that changed. Getters for
        /// disabled axes may create their buttons here from the current config.
        /// </summary>
        private void UpdateUIValue_2_Config() {
            // Reading the struct first keeps any fields other than x, y, z and m5 at their stored
            // values.
            SZeroMotorBoardDirection _ZeroMotorBoardDirection = GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Get();

            // Each axis tests one button and takes the other value otherwise. For example, with
            // X_Left checked, x becomes Right2Left. With neither X button checked, x becomes
            // Left2Right.
            _ZeroMotorBoardDirection.x = RadioButton_X_Left.Checked ? EScanDirection_X.Right2Left : EScanDirection_X.Left2Right;
            _ZeroMotorBoardDirection.y = RadioButton_Y_Back.Checked ? EScanDirection_Y.Front2Back : EScanDirection_Y.Back2Front;
            _ZeroMotorBoardDirection.z = RadioButton_Z_Down.Checked ? EScanDirection_Z.Up2Down : EScanDirection_Z.Down2Up;
            _ZeroMotorBoardDirection.m5 = RadioButton_M5_Inside.Checked ? EScanDirection_M5.Outside2Inside : EScanDirection_M5.Inside2Outside;

            // The modified struct is passed by ref to the set call, which stores all four
            // directions at once.
            GlobalConfigDLL.MoveCommonParam_ZeroMotorBoardDirection_Set(ref _ZeroMotorBoardDirection);
        }

        /// <summary>
        /// Like the other labels, it shows a fixed axis name in the shared font.
        /// </summary>
        public Label Label_X {
            get {
                if (_label_X == null) {
                    _label_X = new Label();
                    _label_X.Text = "X";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_X);
                }
                return _label_X;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the component container when disposing is true, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode.Font scales the layout with the font applied in Initialize.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
