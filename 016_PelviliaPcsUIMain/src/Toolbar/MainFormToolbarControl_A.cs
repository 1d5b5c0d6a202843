/*
 * Builds a single-row toolbar strip on a solid-colour background. The buttons come from the shared
 * ToolbarCollection instance and are placed in a GridLayout. Which optional buttons appear depends
 * on GlobalConfigDLL values read once, while the constructor runs, so later configuration changes
 * don't add or remove any. After the buttons come a stretching filler cell, the machine-ID control
 * and the menu button. The control then sizes itself from the finished layout.
 */
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.UI.Common.Other;
using Pelvilia.Pcs.UI.Main.CustomControl;
using Pelvilia.Common.UI.CustomControl;
using System.Drawing.Drawing2D;
using System.Drawing;
using Pelvilia.Common.UI.CustomButton;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Main.Toolbar
{
    using System.ComponentModel;

    using log4net;

    public class MainFormToolbarControl_A : UserControl
    {
        // --- メンバ変数定義領域 -------------------------

        private ILog _log;

        LinearGradientControl _backgroundControl;

        private LogoImage _logoImage;

        private MacIdControl _macIdControl;

        private IContainer components;


        // --- コンストラクタ・デストラクタ定義領域 -------

        public MainFormToolbarControl_A()
        {
            InitializeComponent();

            // 初期化処理
            Initialize();
        }

        /// <summary>
        /// Created on first access. GetCurrentMethod inside this getter yields the getter itself,
        /// so the logger is named after this class.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string declaringTypeName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(declaringTypeName);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            // Replaces the Font mode set in InitializeComponent, which runs first, so the fixed
            // pixel sizes below are not auto-scaled.
            AutoScaleMode = AutoScaleMode.None;

            BackColor = Color.Transparent;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            Initialize_Layout();
        }

        public LinearGradientControl BackgroundControl
        {
            get
            {
                if (_backgroundControl == null)
                {
                    // Both gradient stops are the same colour, so the fill is plain. The instance
                    // is created once, and every later read returns that same control.
                    _backgroundControl = new LinearGradientControl(
                        Color.FromArgb(228, 243, 244),
                        Color.FromArgb(228, 243, 244),
                      LinearGradientMode.Vertical);
                }

                return _backgroundControl;
            }
        }

        private void AddButton_2_Layout(CustomToolbarButton button, GridLayout layout)
        {
            // Each call appends two cells: the button centred, then a 1x1 coloured control aligned
            // to the bottom. The six fixed buttons therefore give 12 cells. The GridData objects
            // are not kept here, and only the Layout assignment links them to the grid.
            new GridData(button, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(new UserControl() { Size = new Size(1, 1), BackColor = Color.FromArgb(89, 133, 168) }, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom) { Layout = layout };
        }

        private void Initialize_Layout()
        {
            BackgroundControl.Dock = DockStyle.Fill;
            this.Controls.Add(BackgroundControl);

            GridLayout layout = new GridLayout(BackgroundControl, 1);
            layout.SetMargins(0, 0, 0, 8);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_AddJob, layout);            
            AddButton_2_Layout(ToolbarCollection.Instance.Button_RemoveJob, layout);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_CheckNozzle, layout);            
            AddButton_2_Layout(ToolbarCollection.Instance.Button_CancelJob, layout);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_PrintJob, layout);
            AddButton_2_Layout(ToolbarCollection.Instance.Button_PauseResume, layout);    

            // 增加Y原点移动及设置按钮
            if (GlobalConfigDLL.OriginParam_Y_Get().exist)
            {
                // The Y origin buttons are added only when the configuration reports a Y origin.
                AddButton_2_Layout(ToolbarCollection.Instance.Button_GotoOrigin_Y, layout);
                AddButton_2_Layout(ToolbarCollection.Instance.Button_SetAsOrigin_Y, layout);
            }

            // The four Z-axis buttons are added as a group, only when the head up/down setting is
            // on.
            if (GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                AddButton_2_Layout(ToolbarCollection.Instance.Button_MoveUp_Z, layout);
                AddButton_2_Layout(ToolbarCollection.Instance.Button_MoveDown_Z, layout);
                AddButton_2_Layout(ToolbarCollection.Instance.Button_GotoOrigin_Z, layout);
                AddButton_2_Layout(ToolbarCollection.Instance.Button_SetAsOrigin_Z, layout);
            }

            // 自动确认介质起始位置
            if (GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType != ESensorTriggerType.None)
            {
                AddButton_2_Layout(ToolbarCollection.Instance.Button_AutoMediaPosition, layout);
            }
            
            // Needs the UI flag, an installed moisturizing device and idle moisturizing switched
            // off. With automatic idle moisturizing on, this button is left out.
            if (GlobalConfigDLL.PWCControllerParam_ShowUI_HeadProtect_Get() &&
                GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice &&
                GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().headMoisturizingWhenIdle == false)
            {
                AddButton_2_Layout(ToolbarCollection.Instance.Button_HeadProtect, layout);
            }

            // Depends only on the device being present, not on the ShowUI flag used above.
            if (GlobalConfigDLL.PWCControllerParam_HeadProtectParam_Get().existHeadMoisturizingDevice)
            {
                AddButton_2_Layout(ToolbarCollection.Instance.Button_Clean, layout);
            }

            new GridData(new UserControl() { Size = new Size(1, 1) }, 
                GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, true, true){Layout=layout};
            // These last cells get no separator and sit at the top. With every option on, there
            // are 15 buttons, giving 30 cells, plus these three for 33 columns. With none on,
            // there are 12 + 3 = 15.
            new GridData(MacIdControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false) { Layout = layout };
            new GridData(ToolbarCollection.Instance.Button_Menu, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false) { Layout = layout };

            // One row, as the filler that pushes the machine ID and menu button right needs; the
            // grid is laid out again for that column count. The preferred size is read only after
            // every cell is added, so any cell added later is not counted in the size.
            layout.ColumnCount = layout.DataCount;
            layout.Layout(true);
            Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public LogoImage LogoImage
        {
            get
            {
                if (_logoImage == null)
                {
                    _logoImage = new LogoImage();
                }

                return _logoImage;
            }
        }

        /// <summary>
        /// Initialize_Layout reads this property, so the instance already exists after
        /// construction. Later reads return the control placed in the toolbar.
        /// </summary>
        public MacIdControl MacIdControl
        {
            get
            {
                if (_macIdControl == null)
                {
                    _macIdControl = new MacIdControl();
                }

                return _macIdControl;
            }
        }

        
        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Its AutoScaleMode setting is overwritten by Initialize, which runs right after.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
