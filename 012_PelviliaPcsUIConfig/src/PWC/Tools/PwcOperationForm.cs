/*
 * A modal dialog for editing the parameters of one PWC sub-operation. The form shows only the
 * editor control that matches its operation type. The type is fixed first, either directly or from
 * a PWCSubOperationParam whose typed payload is copied into that control. After that, the layout
 * stacks the chosen control above an OK/Cancel row. Reading PWCSubOperationParam builds a new
 * parameter object from the same control, so a caller can pre-fill the dialog, run it, check
 * DialogResult and read the edited values back. Each editor control and button is created lazily
 * and cached in its own field, and the type-based switches decide which control is used.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;


namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// PWC Operation管理窗体类。
    /// </summary>
    public class PwcOperationForm : Form
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="type">PWC操作类型。</param>
        public PwcOperationForm(EPWCOperationType type)
        {
            // InitializeComponent must run first because Initialize then replaces the
            // AutoScaleMode and Text values it sets; running them the other way round would leave
            // the placeholder title and font scaling in place.
            InitializeComponent();

            // Initialize

            PwcOperationType = type;

            // The type has to be stored before Initialize, because Initialize_Layout reads
            // PwcOperationControl, which picks the editor control by PwcOperationType.
            Initialize();
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="param">PWC操作参数类对象。</param>
        public PwcOperationForm(PWCSubOperationParam param)
        {
            // Same order as the type-based constructor: InitializeComponent's settings are later
            // replaced by Initialize.
            InitializeComponent();

            // Initialize

            PWCSubOperationParam = param;

            // The PWCSubOperationParam setter has already set PwcOperationType and loaded the
            // values into the matching control, so the layout places an editor that is already
            // filled in.
            Initialize();
        }

        /// <summary>
        /// 获取或设置PWC操作参数类对象。
        /// </summary>
        public PWCSubOperationParam PWCSubOperationParam
        {
            // Each read creates a new PWCSubOperationParam, so later edits in the dialog don't
            // change an object returned earlier. Its Type is copied from PwcOperationType, and its
            // common parameters are taken from the editor control for that type. Reading a control
            // property creates the control if it does not exist yet. For example, a form built
            // with EPWCOperationType.Wait and read without ever being shown returns the default
            // SPWCWaitParam of a fresh PwcOperationControl_Wait.
            get
            {
                PWCSubOperationParam pwcSubOperationParam = new PWCSubOperationParam();

                pwcSubOperationParam.Type = this.PwcOperationType;
                // A type with no case here returns an object whose Type is set but whose common
                // parameters were never assigned by this getter.
                switch (pwcSubOperationParam.Type)
                {
                    #region // 废墨退回

                    case EPWCOperationType.AbsorbInkOfHead:
                        // The getter and setter keep the same pairing of type, control and
                        // parameter struct in every case. For AbsorbInkOfHead,
                        // SAbsorbInkOfHeadParam is read here and written back from
                        // CommonParam_Get<SAbsorbInkOfHeadParam> in the setter, so a value
                        // survives the round trip.
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_AbsorbInkOfHead.SAbsorbInkOfHeadParam);
                        break;

                    #endregion // 废墨退回

                    #region // 接墨下落

                    case EPWCOperationType.AbsorbInkOfTray:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_AbsorbInkOfTray.SAbsorbInkParam);
                        break;

                    #endregion // 接墨下落

                    #region // 喷墨刷墨运动
                    
                    case EPWCOperationType.Spit:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Spit.SPWCSpitParam);
                        break;

                    #endregion // 喷墨刷墨运动

                    #region // 喷墨刷墨运动精简版

                    case EPWCOperationType.Spit_Simple:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Spit_Simple.PWCSpitParam_Simple);
                        break;

                    #endregion // 喷墨刷墨运动精简版

                    #region // 时间延时

                    case EPWCOperationType.Wait:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Wait.SPWCWaitParam);
                        break;

                    #endregion // 时间延时

                    #region // 刷墨
                    case EPWCOperationType.WipeInk:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_WipeInk.SWipeInkParam);
                        break;

                    #endregion // 刷墨

                    #region // 蘸墨
                    case EPWCOperationType.PurgeInk:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_PurgeInk.PwcPurgeInkParam);
                        break;

                    #endregion // 蘸墨

                    #region // M5该动
                    case EPWCOperationType.M5_Move:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Move_M5.PWCMove_M5_Param);
                        break;

                    #endregion //  M5该动

                    #region // X方向移动
                    case EPWCOperationType.X_Move:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Move_X.PWCMove_X_Param);
                        break;

                    #endregion // X方向移动

                    #region // Y方向光滑过度移动
                    case EPWCOperationType.Y_Move:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Move_Y.PWCMove_Y_Param);
                        break;

                    #endregion // Y方向光滑过度移动

                    #region // Z方向移动
                    case EPWCOperationType.Z_Move:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_Move_Z.PWCMove_Z_Param);
                        break;

                    #endregion // Z方向移动

                    #region // 光滑过度移动速度设置
                    case EPWCOperationType.MotorContinueMove:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_MotorContinueMove.MotorContinueMoveParam);
                        break;

                    #endregion // 光滑过度移动速度设置

                    #region // 设备方向不确定操作
                    
                    case EPWCOperationType.DeviceDrive:
                        pwcSubOperationParam.CommonParam_Set(PwcOperationControl_DeviceDrive.DeviceDriveParam);
                        break;

                    #endregion // 设备方向不确定操作
                }

                return pwcSubOperationParam;
            }

            // value must not be null, because value.Type is read first. Assigning also changes
            // PwcOperationType. However, Initialize_Layout runs only from the constructors, so the
            // control already placed in the form stays the one chosen at construction.
            set
            {
                PwcOperationType = value.Type;
                // Only the control that matches the incoming type receives data, and the other
                // cached controls are left as they are. The generic argument of CommonParam_Get in
                // each case is the struct type that the getter's case passes to CommonParam_Set.
                switch (PwcOperationType) 
                {
                    #region // 废墨退回

                    case EPWCOperationType.AbsorbInkOfHead:
                        PwcOperationControl_AbsorbInkOfHead.SAbsorbInkOfHeadParam = value.CommonParam_Get<SAbsorbInkOfHeadParam>();
                        break;

                    #endregion // 废墨退回

                    #region // 接墨下落

                    case EPWCOperationType.AbsorbInkOfTray:
                        PwcOperationControl_AbsorbInkOfTray.SAbsorbInkParam = value.CommonParam_Get<SAbsorbInkParam>();
                        break;

                    #endregion // 接墨下落

                    #region // 喷墨刷墨运动

                    case EPWCOperationType.Spit:
                        PwcOperationControl_Spit.SPWCSpitParam = value.CommonParam_Get<SPWCSpitParam>();
                        break;

                    #endregion // 喷墨刷墨运动

                    #region // 喷墨刷墨运动精简版

                    case EPWCOperationType.Spit_Simple:
                        PwcOperationControl_Spit_Simple.PWCSpitParam_Simple = value.CommonParam_Get<SPWCSpitParam_Simple>();
                        break;

                    #endregion // 喷墨刷墨运动精简版

                    #region // 时间延时

                    case EPWCOperationType.Wait:
                        PwcOperationControl_Wait.SPWCWaitParam = value.CommonParam_Get<SPWCWaitParam>();
                        break;

                    #endregion // 时间延时

                    #region // 刷墨

                    case EPWCOperationType.WipeInk:
                        PwcOperationControl_WipeInk.SWipeInkParam = value.CommonParam_Get<SWipeInkParam>();
                        break;

                    #endregion // 刷墨

                    #region // 蘸墨
                    case EPWCOperationType.PurgeInk:
                        PwcOperationControl_PurgeInk.PwcPurgeInkParam = value.CommonParam_Get<SPWCPurgeInkParam>();
                        break;

                    #endregion // 蘸墨

                    #region // M5动作

                    case EPWCOperationType.M5_Move:
                        PwcOperationControl_Move_M5.PWCMove_M5_Param = value.CommonParam_Get<SPWCMove_M5_Param>();
                        break;

                    #endregion //  M5动作

                    #region // X方向移动
                    case EPWCOperationType.X_Move:
                        PwcOperationControl_Move_X.PWCMove_X_Param = value.CommonParam_Get<SPWCMove_X_Param>();
                        break;

                    #endregion // X方向移动

                    #region // Y方向光滑过度移动
                    case EPWCOperationType.Y_Move:
                        PwcOperationControl_Move_Y.PWCMove_Y_Param = value.CommonParam_Get<SPWCMove_Y_Param>();
                        break;

                    #endregion // Y方向光滑过度移动

                    #region // Z方向移动
                    case EPWCOperationType.Z_Move:
                        PwcOperationControl_Move_Z.PWCMove_Z_Param = value.CommonParam_Get<SPWCMove_Z_Param>();
                        break;

                    #endregion // Z方向移动

                    #region // 光滑过度移动速度设置

                    case EPWCOperationType.MotorContinueMove:
                        PwcOperationControl_MotorContinueMove.MotorContinueMoveParam = value.CommonParam_Get<SMotorContinueMoveParam>();
                        break;

                    #endregion // 光滑过度移动速度设置

                    #region // 设备方向不确定操作

                    case EPWCOperationType.DeviceDrive:
                        PwcOperationControl_DeviceDrive.DeviceDriveParam = value.CommonParam_Get<SDeviceDriveParam>();
                        break;
 
                    #endregion // 设备方向不确定操作
                }
            }
        }
        
        /// <summary>
        /// 使用给定信息初始化窗体。
        /// </summary>
        private void Initialize()
        {
            // Takes the application-wide font from GlobalOption. With AutoScaleMode.None the form
            // does not rescale itself, and its size comes only from the layout computed in
            // Initialize_Layout.
            Font = GlobalOption.Instance.Font;

            AutoScaleMode = AutoScaleMode.None;

            // A fixed border and no minimize or maximize boxes keep the dialog at the size the
            // layout computes.
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            MinimizeBox = false;
            MaximizeBox = false;

            {
                // The caption joins two localized resource strings with
                // LanguageResource.StringConnect, so the title follows the current UI language
                // instead of the "PwcOperationForm" placeholder set in InitializeComponent.
                global::System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();
                strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_PwcOperation));
                strings.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_OperationOption));
                this.Text = LanguageResource.StringConnect(strings);
            }

            // CenterParent takes effect when the form is shown with an owner, for example through
            // ShowDialog.
            StartPosition = FormStartPosition.CenterParent;

            // Layout comes last, after the font and border are set. This is the only call site, so
            // the form's contents are decided once, at construction.
            Initialize_Layout();
        }

        /// <summary>
        /// 使用给定信息初始化窗体布局。
        /// </summary>
        private void Initialize_Layout()
        {
            // The form's own grid holds two cells: the editor control and, below it, the button
            // row. Spacing is 4 pixels between cells, with an 8-pixel margin on every side.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            GridData gridData;

            // The editor control stretches across the width of its cell and is centered
            // vertically. The GridData is attached to the layout through its Layout property and
            // is not referenced afterwards.
            gridData = new GridData(PwcOperationControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
            gridData.Layout = gridLayout;

            // The OK/Cancel strip is right-aligned under the editor.
            gridData = new GridData(ButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center);
            gridData.Layout = gridLayout;

            // The form's size is taken from the layout's preferred container size, so the dialog
            // grows or shrinks with the selected editor control.
            Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public UserControl PwcOperationControl
        {
            // Maps PwcOperationType to its editor control, creating that control on first access
            // through its property. A type that matches no case returns null.
            get
            {
                UserControl pwcOperationControl = null;

                switch (PwcOperationType)
                {
                    #region // 废墨退回

                    case EPWCOperationType.AbsorbInkOfHead:
                        pwcOperationControl = PwcOperationControl_AbsorbInkOfHead;
                        break;

                    #endregion // 废墨退回

                    #region // 接墨下落

                    case EPWCOperationType.AbsorbInkOfTray:
                        pwcOperationControl = PwcOperationControl_AbsorbInkOfTray;
                        break;

                    #endregion // 接墨下落

                    #region // 喷墨刷墨运动

                    case EPWCOperationType.Spit:
                        pwcOperationControl = PwcOperationControl_Spit;
                        break;

                    #endregion // 喷墨刷墨运动

                    #region // 喷墨刷墨运动精简版

                    case EPWCOperationType.Spit_Simple:
                        pwcOperationControl = PwcOperationControl_Spit_Simple;
                        break;

                    #endregion // 喷墨刷墨运动精简版

                    #region // 时间延时

                    case EPWCOperationType.Wait:
                        pwcOperationControl = PwcOperationControl_Wait;
                        break;

                    #endregion // 时间延时

                    #region // 刷墨

                    case EPWCOperationType.WipeInk:
                        pwcOperationControl = PwcOperationControl_WipeInk;
                        break;

                    #endregion // 刷墨

                    #region // 蘸墨
                    case EPWCOperationType.PurgeInk:
                        pwcOperationControl = PwcOperationControl_PurgeInk;
                        break;

                    #endregion // 蘸墨

                    #region // M5该动

                    case EPWCOperationType.M5_Move:
                        pwcOperationControl = PwcOperationControl_Move_M5;
                        break;

                    #endregion //  M5该动

                    #region // X方向移动
                    case EPWCOperationType.X_Move:
                        pwcOperationControl = PwcOperationControl_Move_X;
                        break;

                    #endregion // X方向移动

                    #region // Y方向光滑过度移动
                    case EPWCOperationType.Y_Move:
                        pwcOperationControl = PwcOperationControl_Move_Y;
                        break;

                    #endregion // Y方向光滑过度移动

                    #region // Z方向移动
                    case EPWCOperationType.Z_Move:
                        pwcOperationControl = PwcOperationControl_Move_Z;
                        break;

                    #endregion // Z方向移动

                    #region // 光滑过度移动速度设置

                    case EPWCOperationType.MotorContinueMove:
                        pwcOperationControl = PwcOperationControl_MotorContinueMove;
                        break;

                    #endregion // 光滑过度移动速度设置

                    #region // 设备方向不确定操作

                    case EPWCOperationType.DeviceDrive:
                        pwcOperationControl = PwcOperationControl_DeviceDrive;
                        break;
 
                    #endregion // 设备方向不确定操作
                }

                return pwcOperationControl;
            }
        }

        #region // PWC操作类型相关控件对象
        
        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_PurgeInk PwcOperationControl_PurgeInk
        {
            // Each editor property follows the same lazy pattern: the control is created on first
            // access and cached in its field, and the same instance is returned afterwards. Only
            // the controls for the types this form actually uses ever get created.
            get
            {
                if (_pwcOperationControl_PurgeInk == null)
                {
                    _pwcOperationControl_PurgeInk = new PwcOperationControl_PurgeInk();
                }
                return _pwcOperationControl_PurgeInk;
            }
        }
        private PwcOperationControl_PurgeInk _pwcOperationControl_PurgeInk = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_DeviceDrive PwcOperationControl_DeviceDrive
        {
            get
            {
                if (_pwcOperationControl_DeviceDrive == null)
                {
                    _pwcOperationControl_DeviceDrive = new PwcOperationControl_DeviceDrive();
                }
                return _pwcOperationControl_DeviceDrive;
            }
        }
        private PwcOperationControl_DeviceDrive _pwcOperationControl_DeviceDrive = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Move_X PwcOperationControl_Move_X
        {
            get
            {
                if (_pwcOperationControl_Move_X == null)
                {
                    _pwcOperationControl_Move_X = new PwcOperationControl_Move_X();
                }
                return _pwcOperationControl_Move_X;
            }
        }
        private PwcOperationControl_Move_X _pwcOperationControl_Move_X = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Move_Y PwcOperationControl_Move_Y
        {
            get
            {
                if (_pwcOperationControl_Move_Y == null)
                {
                    _pwcOperationControl_Move_Y = new PwcOperationControl_Move_Y();
                }
                return _pwcOperationControl_Move_Y;
            }
        }
        private PwcOperationControl_Move_Y _pwcOperationControl_Move_Y = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Move_Z PwcOperationControl_Move_Z
        {
            get
            {
                if (_pwcOperationControl_Move_Z == null)
                {
                    _pwcOperationControl_Move_Z = new PwcOperationControl_Move_Z();
                }
                return _pwcOperationControl_Move_Z;
            }
        }
        private PwcOperationControl_Move_Z _pwcOperationControl_Move_Z = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Move_M5 PwcOperationControl_Move_M5
        {
            get
            {
                if (_pwcOperationControl_Move_M5 == null)
                {
                    _pwcOperationControl_Move_M5 = new PwcOperationControl_Move_M5();
                }
                return _pwcOperationControl_Move_M5;
            }
        }
        private PwcOperationControl_Move_M5 _pwcOperationControl_Move_M5 = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_MotorContinueMove PwcOperationControl_MotorContinueMove
        {
            get
            {
                if (_pwcOperationControl_MotorContinueMove == null)
                {
                    _pwcOperationControl_MotorContinueMove = new PwcOperationControl_MotorContinueMove();
                }
                return _pwcOperationControl_MotorContinueMove;
            }
        }
        private PwcOperationControl_MotorContinueMove _pwcOperationControl_MotorContinueMove = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_WipeInk PwcOperationControl_WipeInk
        {
            get
            {
                if (_pwcOperationControl_WipeInk == null)
                {
                    _pwcOperationControl_WipeInk = new PwcOperationControl_WipeInk();
                }
                return _pwcOperationControl_WipeInk;
            }
        }
        private PwcOperationControl_WipeInk _pwcOperationControl_WipeInk = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Wait PwcOperationControl_Wait
        {
            get
            {
                if (_pwcOperationControl_Wait == null)
                {
                    _pwcOperationControl_Wait = new PwcOperationControl_Wait();
                }
                return _pwcOperationControl_Wait;
            }
        }
        private PwcOperationControl_Wait _pwcOperationControl_Wait = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Spit PwcOperationControl_Spit
        {
            get
            {
                if (_pwcOperationControl_Spit == null)
                {
                    _pwcOperationControl_Spit = new PwcOperationControl_Spit();
                }
                return _pwcOperationControl_Spit;
            }
        }
        private PwcOperationControl_Spit _pwcOperationControl_Spit = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_Spit_Simple PwcOperationControl_Spit_Simple
        {
            get
            {
                if (_pwcOperationControl_Spit_Simple == null)
                {
                    _pwcOperationControl_Spit_Simple = new PwcOperationControl_Spit_Simple();
                }
                return _pwcOperationControl_Spit_Simple;
            }
        }
        private PwcOperationControl_Spit_Simple _pwcOperationControl_Spit_Simple = null;

        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_AbsorbInkOfTray PwcOperationControl_AbsorbInkOfTray
        {
            get
            {
                if (_pwcOperationControl_AbsorbInkOfTray == null)
                {
                    _pwcOperationControl_AbsorbInkOfTray = new PwcOperationControl_AbsorbInkOfTray();
                }
                return _pwcOperationControl_AbsorbInkOfTray;
            }
        }
        private PwcOperationControl_AbsorbInkOfTray _pwcOperationControl_AbsorbInkOfTray = null;


        /// <summary>
        /// 获取PWC操作控件对象。
        /// </summary>
        public PwcOperationControl_AbsorbInkOfHead PwcOperationControl_AbsorbInkOfHead
        {
            get
            {
                if (_pwcOperationControl_AbsorbInkOfHead == null)
                {
                    _pwcOperationControl_AbsorbInkOfHead = new PwcOperationControl_AbsorbInkOfHead();
                }
                return _pwcOperationControl_AbsorbInkOfHead;
            }
        }
        private PwcOperationControl_AbsorbInkOfHead _pwcOperationControl_AbsorbInkOfHead = null;

        #endregion // PWC操作类型相关控件对象

        /// <summary>
        /// 按钮Control。
        /// </summary>
        public UserControl ButtonControl
        {
            // Built once on first access. This is a plain UserControl that holds the OK and Cancel
            // buttons in a horizontal row layout.
            get
            {
                if (_buttonControl == null)
                {
                    _buttonControl = new UserControl();

                    // Buttons are added OK first, then Cancel, with 4-pixel spacing. The
                    // container's size is then set to the row layout's preferred size, so the
                    // strip is exactly as large as its two buttons.
                    RowLayout rowLayout = new RowLayout(_buttonControl, Orientation.Horizontal);
                    rowLayout.SetSpacing(4, 4);

                    RowData rowData;

                    rowData = new RowData(Button_OK);
                    rowData.Layout = rowLayout;

                    rowData = new RowData(Button_Cancel);
                    rowData.Layout = rowLayout;

                    _buttonControl.Size = rowLayout.PreferredContainerSize;
                }

                return _buttonControl;
            }
        }
        private UserControl _buttonControl = null;

        /// <summary>
        /// Created lazily. Its caption is the localized Cancel string, and it is sized for the
        /// global font by SetFont_AdjustControlSize.
        /// </summary>
        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();

                    _button_Cancel.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);

                    // The handler is attached only inside the null check, so it is subscribed once
                    // no matter how often the property is read.
                    _button_Cancel.Click += new System.EventHandler(_button_Cancel_Click);
                }

                return _button_Cancel;
            }
        }
        private Button _button_Cancel = null;
        
        /// <summary>
        /// _button_Cancel Click事件方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Setting the form's DialogResult closes a form shown with ShowDialog, and that call
            // then returns Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 获取_button_OK。
        /// </summary>
        public Button Button_OK
        {
            // Same lazy construction as Button_Cancel, with the localized OK caption.
            get
            {
                if (_button_OK == null)
                {
                    _button_OK = new Button();

                    _button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);

                    _button_OK.Click += new System.EventHandler(_button_OK_Click);
                }

                return _button_OK;
            }
        }
        private Button _button_OK = null;
        
        /// <summary>
        /// _button_OK Click事件方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _button_OK_Click(object sender, System.EventArgs e)
        {
            // Closes a modally shown dialog with OK. The caller can then read PWCSubOperationParam
            // to get the edited values.
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// 获取或设置PWC操作类型。
        /// </summary>
        public EPWCOperationType PwcOperationType
        {
            // Plain storage with no validation. Until a constructor assigns it, the field holds
            // the enum's default value.
            get
            {
                return _pwcOperationType;
            }
            set
            {
                _pwcOperationType = value;
            }
        }
        EPWCOperationType _pwcOperationType;


        /// <summary>
        /// Standard WinForms dispose pattern. The components container created in
        /// InitializeComponent is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sets up the components container. The AutoScaleMode and Text set here are placeholders
        /// that Initialize replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PwcOperationForm";
        }
    }
}
