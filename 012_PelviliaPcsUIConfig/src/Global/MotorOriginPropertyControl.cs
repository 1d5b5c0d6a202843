/*
 * Shows and edits which side each motor axis (X, Y, Z, M5) homes to, as a pair of radio buttons
 * per axis inside one titled group box. Construction runs InitializeComponent, then Initialize,
 * which sets the font and builds the layout; the layout pulls in each enabled axis cell, and each
 * cell pulls in its label and buttons through lazy getters. Every radio button starts from the
 * stored origin setting. Checking a button makes the handler rebuild the whole setting from all
 * eight buttons and write it back through GlobalConfigDLL, so the stored value and the UI stay in
 * step.
 */
namespace Pelvilia.Pcs.UI.Config.Global
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.Option;
    using Pelvilia.Pcs.DataType.DLLWrap;
    
    /// <summary>
    /// Each public property creates its control on first read and caches it in the field below it,
    /// so the layout and the config writer share the same instances.
    /// </summary>
    public class MotorOriginPropertyControl : UserControl
    {
        /// <summary>
        /// Designer container; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private log4net.ILog _log = null;
        /// <summary>
        /// Logger created on first use and cached in _log, so later reads skip the lookup.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the declaring type, so its output is filed under
                    // this control's full type name.
                    string arg = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(arg);
                }
                return _log;
            }
        }
        /// <summary>
        /// InitializeComponent must run before Initialize so the container and scaling mode exist
        /// before any child control is built.
        /// </summary>
        public MotorOriginPropertyControl()
        {
            InitializeComponent();
            
            Initialize();
        }
        
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from the finalizer,
        /// then lets the base class release the child controls.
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
        /// Sets scaling to follow the font, so sizes adapt to the global font set in Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        
        private void Initialize()
        {
            // The font is set before the layout is built so the children are created under the
            // shared global font.
            Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }
        
        private void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Font = GlobalOption.Instance.Font;
            // The group title is joined from two localized strings by
            // LanguageResource.StringConnect, so its wording follows the current language.
            List<string> list = new List<string>();
            list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.mot_strGroupTitle));
            list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.mot_OriginSettings));
            group.Text = Pelvilia.Pcs.DataType.Option.Language.LanguageResource.StringConnect(list);
            // A single-column grid stacks the enabled axis cells vertically, in X, Y, Z, M5 order.
            GridLayout layout = new GridLayout(group, 1);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);
            // Only axes switched on in AxisEnableParam get a cell; a disabled axis is left out of
            // the layout, and its cell is not read here.
            if (GlobalConfigDLL.AxisEnableParam.x == true)
            {
                new GridData(OriginControl_X, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            }
            
            if (GlobalConfigDLL.AxisEnableParam.y == true)
            {
                new GridData(OriginControl_Y, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            }
            
            if (GlobalConfigDLL.AxisEnableParam.z == true)
            {
                new GridData(OriginControl_Z, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            }
            
            if (GlobalConfigDLL.AxisEnableParam.m5 == true)
            {
                new GridData(OriginControl_M5, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            }
            
            // The group box is sized from the layout's preferred size, and the control then takes
            // the group box's outer size, so nothing is clipped or padded.
            group.ClientSize = layout.PreferredContainerSize;
            Size = group.Size;
            Controls.Add(group);
        }
        
        /// <summary>
        /// One axis cell: a two-column grid holding the M5 label and the Inside and Outside
        /// buttons. The two buttons share this cell as their parent, so WinForms keeps them
        /// mutually exclusive apart from the other axes' pairs.
        /// </summary>
        public UserControl OriginControl_M5
        {
            get
            {
                if (_originControl_M5 == null)
                {
                    _originControl_M5 = new UserControl();
                    {
                        GridLayout layout = new GridLayout(_originControl_M5, 2, true);
                        layout.SetSpacing(4, 4);
                        // The label gets the span arguments 2 and 1, so it can take the full width
                        // of the two-column grid above the buttons.
                        new GridData(Label_M5, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1) { Layout = layout };
                        new GridData(RadioButton_M5_Inside, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(RadioButton_M5_Outside, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        // The cell is fixed at the layout's preferred size so the outer grid can
                        // measure it.
                        _originControl_M5.Size = layout.PreferredContainerSize;
                    }
                }
                
                return _originControl_M5;
            }
        }
        private UserControl _originControl_M5;
        
        /// <summary>
        /// The axis caption is a fixed, unlocalized letter.
        /// </summary>
        public Label Label_M5
        {
            get
            {
                if (_label_M5 == null)
                {
                    _label_M5 = new Label();
                    _label_M5.Text = "M5";
                    // Font and size are applied after the text is set, so the size is adjusted to
                    // fit that text.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_M5);
                }
                
                return _label_M5;
            }
        }
        private Label _label_M5;
        
        /// <summary>
        /// Checked state comes from the stored origin type at creation. The handler is attached
        /// only after that, so seeding the initial state never triggers a write back to the config.
        /// </summary>
        public RadioButton RadioButton_M5_Inside
        {
            get
            {
                if (_radioButton_M5_Inside == null)
                {
                    _radioButton_M5_Inside = new RadioButton();
                    _radioButton_M5_Inside.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Inside);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_M5_Inside);
                    // The setting is read fresh in every getter rather than shared, so each button
                    // reflects the stored value at the moment it is first built.
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_M5_Inside.Checked = type.m5 == ELocationType_M5.Inside;
                    _radioButton_M5_Inside.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_M5_Inside;
            }
        }
        private RadioButton _radioButton_M5_Inside;
        /// <summary>
        /// Shared by all eight buttons. Choosing a button raises CheckedChanged on both the newly
        /// checked button and its sibling that lost the check.
        /// </summary>
        private void _radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            // The event from the button that lost its check is ignored, so a single choice leads
            // to one config write instead of two.
            if (radio.Checked == false)
            {
                return;
            }
            
            UpdateUIValue_2_Config();
        }
        
        /// <summary>
        /// Builds the origin setting from the current state of all four button pairs and stores it.
        /// Reading a button of an axis hidden by AxisEnableParam creates it here for the first
        /// time, seeded from the stored setting.
        /// </summary>
        private void UpdateUIValue_2_Config()
        {
            // Starting from the stored struct keeps any fields this control does not handle
            // unchanged.
            SMotorOriginType value = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
            // Each axis maps as a two-way choice from one button. With X_Left unchecked, x becomes
            // Right; with Y_Back checked, y becomes Back.
            value.x = RadioButton_X_Left.Checked == true ? ELocationType_X.Left : ELocationType_X.Right;
            value.y = RadioButton_Y_Back.Checked == true ? ELocationType_Y.Back : ELocationType_Y.Front;
            value.z = RadioButton_Z_Down.Checked == true ? ELocationType_Z.Down : ELocationType_Z.Up;
            value.m5 = RadioButton_M5_Inside.Checked == true ? ELocationType_M5.Inside : ELocationType_M5.Outside;
            // The struct is passed by ref to the config setter, which stores the combined value.
            GlobalConfigDLL.MoveCommonParam_MotorOriginType_Set(ref value);
        }
        
        /// <summary>
        /// The sibling of the Inside button, seeded the same way but checked only when the stored
        /// m5 value is Outside.
        /// </summary>
        public RadioButton RadioButton_M5_Outside
        {
            get
            {
                if (_radioButton_M5_Outside == null)
                {
                    _radioButton_M5_Outside = new RadioButton();
                    _radioButton_M5_Outside.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Outside);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_M5_Outside);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_M5_Outside.Checked = type.m5 == ELocationType_M5.Outside;
                    _radioButton_M5_Outside.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_M5_Outside;
            }
        }
        private RadioButton _radioButton_M5_Outside;
        
        /// <summary>
        /// Cell for the Z axis, built like the M5 cell, with the Up button placed before the Down
        /// button.
        /// </summary>
        public UserControl OriginControl_Z
        {
            get
            {
                if (_originControl_Z == null)
                {
                    _originControl_Z = new UserControl();
                    {
                        GridLayout layout = new GridLayout(_originControl_Z, 2, true);
                        layout.SetSpacing(4, 4);
                        // The label gets span arguments 2 and 1 so it can take the full width of
                        // the cell's two columns.
                        new GridData(Label_Z, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1) { Layout = layout };
                        new GridData(RadioButton_Z_Up, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(RadioButton_Z_Down, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        _originControl_Z.Size = layout.PreferredContainerSize;
                    }
                }
                
                return _originControl_Z;
            }
        }
        private UserControl _originControl_Z;
        
        public Label Label_Z
        {
            get
            {
                if (_label_Z == null)
                {
                    _label_Z = new Label();
                    _label_Z.Text = "Z";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Z);
                }
                
                return _label_Z;
            }
        }
        private Label _label_Z;
        
        /// <summary>
        /// Checked when the stored z value is Up. The handler is attached after seeding, so
        /// building the button causes no write.
        /// </summary>
        public RadioButton RadioButton_Z_Up
        {
            get
            {
                if (_radioButton_Z_Up == null)
                {
                    _radioButton_Z_Up = new RadioButton();
                    _radioButton_Z_Up.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Up);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Z_Up);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_Z_Up.Checked = type.z == ELocationType_Z.Up;
                    _radioButton_Z_Up.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_Z_Up;
            }
        }
        private RadioButton _radioButton_Z_Up;
        
        /// <summary>
        /// Its Checked state alone decides z in UpdateUIValue_2_Config: checked gives Down,
        /// unchecked gives Up.
        /// </summary>
        public RadioButton RadioButton_Z_Down
        {
            get
            {
                if (_radioButton_Z_Down == null)
                {
                    _radioButton_Z_Down = new RadioButton();
                    _radioButton_Z_Down.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Down);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Z_Down);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_Z_Down.Checked = type.z == ELocationType_Z.Down;
                    _radioButton_Z_Down.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_Z_Down;
            }
        }
        private RadioButton _radioButton_Z_Down;
        
        /// <summary>
        /// Cell for the Y axis, built like the others, with Back placed before Front.
        /// </summary>
        public UserControl OriginControl_Y
        {
            get
            {
                if (_originControl_Y == null)
                {
                    _originControl_Y = new UserControl();
                    {
                        GridLayout layout = new GridLayout(_originControl_Y, 2, true);
                        layout.SetSpacing(4, 4);
                        new GridData(Label_Y, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1) { Layout = layout };
                        new GridData(RadioButton_Y_Back, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(RadioButton_Y_Front, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        _originControl_Y.Size = layout.PreferredContainerSize;
                    }
                }
                
                return _originControl_Y;
            }
        }
        private UserControl _originControl_Y;
        
        public Label Label_Y
        {
            get
            {
                if (_label_Y == null)
                {
                    _label_Y = new Label();
                    _label_Y.Text = "Y";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Y);
                }
                
                return _label_Y;
            }
        }
        private Label _label_Y;
        
        /// <summary>
        /// Its Checked state alone decides y when the config is written: checked gives Back,
        /// unchecked gives Front.
        /// </summary>
        public RadioButton RadioButton_Y_Back
        {
            get
            {
                if (_radioButton_Y_Back == null)
                {
                    _radioButton_Y_Back = new RadioButton();
                    _radioButton_Y_Back.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Backward);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Y_Back);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_Y_Back.Checked = type.y == ELocationType_Y.Back;
                    _radioButton_Y_Back.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_Y_Back;
            }
        }
        private RadioButton _radioButton_Y_Back;
        
        /// <summary>
        /// Checked when the stored y value is Front. It triggers a write only by becoming checked,
        /// since the handler ignores unchecking.
        /// </summary>
        public RadioButton RadioButton_Y_Front
        {
            get
            {
                if (_radioButton_Y_Front == null)
                {
                    _radioButton_Y_Front = new RadioButton();
                    _radioButton_Y_Front.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Front);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_Y_Front);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_Y_Front.Checked = type.y == ELocationType_Y.Front;
                    _radioButton_Y_Front.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_Y_Front;
            }
        }
        private RadioButton _radioButton_Y_Front;
        
        /// <summary>
        /// Cell for the X axis, the first in the outer grid, with Left placed before Right.
        /// </summary>
        public UserControl OriginControl_X
        {
            get
            {
                if (_originControl_X == null)
                {
                    _originControl_X = new UserControl();
                    {
                        GridLayout layout = new GridLayout(_originControl_X, 2, true);
                        layout.SetSpacing(4, 4);
                        new GridData(Label_X, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 2, 1) { Layout = layout };
                        new GridData(RadioButton_X_Left, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        new GridData(RadioButton_X_Right, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                        _originControl_X.Size = layout.PreferredContainerSize;
                    }
                }
                
                return _originControl_X;
            }
        }
        private UserControl _originControl_X;
        
        public Label Label_X
        {
            get
            {
                if (_label_X == null)
                {
                    _label_X = new Label();
                    _label_X.Text = "X";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_X);
                }
                
                return _label_X;
            }
        }
        private Label _label_X;
        
        /// <summary>
        /// Its Checked state alone decides x in UpdateUIValue_2_Config: checked gives Left,
        /// unchecked gives Right.
        /// </summary>
        public RadioButton RadioButton_X_Left
        {
            get
            {
                if (_radioButton_X_Left == null)
                {
                    _radioButton_X_Left = new RadioButton();
                    _radioButton_X_Left.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Left);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_X_Left);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_X_Left.Checked = type.x == ELocationType_X.Left;
                    _radioButton_X_Left.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_X_Left;
            }
        }
        private RadioButton _radioButton_X_Left;
        
        /// <summary>
        /// Checked when the stored x value is Right. As with every button, the handler is attached
        /// only after the initial state is set.
        /// </summary>
        public RadioButton RadioButton_X_Right
        {
            get
            {
                if (_radioButton_X_Right == null)
                {
                    _radioButton_X_Right = new RadioButton();
                    _radioButton_X_Right.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.Right);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_X_Right);
                    SMotorOriginType type = GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get();
                    _radioButton_X_Right.Checked = type.x == ELocationType_X.Right;
                    _radioButton_X_Right.CheckedChanged += _radioButton_CheckedChanged;
                }
                
                return _radioButton_X_Right;
            }
        }
        private RadioButton _radioButton_X_Right;
    }
}
