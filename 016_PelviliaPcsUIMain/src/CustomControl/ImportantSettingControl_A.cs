/*
 * Builds a transparent panel that lines up several print-setting controls in one grid row and
 * sizes itself to fit them. The constructor runs the designer setup first and then the layout,
 * whose preferred size replaces the designer's fixed 150×64. The X origin, print speed, pass
 * number and print direction controls are always placed. The Y origin, Z origin, step correction
 * and bidirectional correction controls are added only when the matching global configuration
 * query returns true. The child controls exposed as properties are created on first access, so the
 * layout code is what first creates most of them.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public partial class ImportantSettingControl_A : UserControl
    {
        #region ** Constructor **

        public ImportantSettingControl_A()
        {
            // Must come before Initialize, because the designer's Size is later overwritten by the
            // layout's preferred size.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region ** Initialize **

        private void Initialize()
        {
            // Lets the parent's background show through behind the grid cells.
            this.BackColor = Color.Transparent;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The grid is attached to this control, so each GridData that joins it lays out a
            // child of this control.
            GridLayout layout = new GridLayout(this, 80);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);
            //
            new GridData(XOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            // Y origin is placed only when the configured origin parameter reports that it exists.
            if (GlobalConfigDLL.OriginParam_Y_Get().exist)
            {
                new GridData(YOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            }
            // Z origin appears only on setups whose Z axis has head up/down.
            if (GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                new GridData(ZOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            }
            // These two correction controls are each gated by their own show-UI flag, so either
            // can appear without the other.
            if (GlobalConfigDLL.DPConfig_ShowUI_StepCorrection_Get())
            {
                new GridData(this.StepCorrectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            }
            if (GlobalConfigDLL.DPConfig_ShowUI_BidirCorrection_Get())
            {
                new GridData(this.BidirectionCorrectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            }
            // These three are placed unconditionally and always come after any optional controls.
            new GridData(this.PrintSpeedControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            new GridData(this.PassNumControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            new GridData(this.PrintDirectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false).Layout = layout;
            //
            layout.ColumnCount = layout.DataCount;
            // The column count was just set to the number of added items, so every control sits in
            // one row. The width therefore tracks the config flags: four controls with every flag
            // off and eight with every flag on.
            this.Size = layout.PreferredContainerSize;
        }


        #endregion

        #region ** Property **

        /// <summary>
        /// Stays null until the property is first read, and then holds the one instance returned
        /// from then on.
        /// </summary>
        private MotorPositionControl _motorPositionControl = null;
        public MotorPositionControl MotorPositionControl
        {
            get
            {
                // The first read creates the control and later reads return the same object, so
                // callers all share one instance per panel.
                if (_motorPositionControl == null)
                {
                    _motorPositionControl = new MotorPositionControl();
                }
                return _motorPositionControl;
            }
        }

        /// <summary>
        /// Like the others, this is created on demand, but Initialize_Layout does not place it in
        /// the grid.
        /// </summary>
        private Pelvilia.Pcs.UI.Common.StatusManager.PrinterStatusControl _printerStatusControl = null;
        public Pelvilia.Pcs.UI.Common.StatusManager.PrinterStatusControl PrinterStatusControl
        {
            get
            {
                if (_printerStatusControl == null)
                {
                    _printerStatusControl = new Pelvilia.Pcs.UI.Common.StatusManager.PrinterStatusControl();
                }
                return _printerStatusControl;
            }
        }

        private PrintDirectionControl _printDirectionControl = null;
        public PrintDirectionControl PrintDirectionControl
        {
            get
            {
                if (_printDirectionControl == null)
                {
                    _printDirectionControl = new PrintDirectionControl();
                }
                return _printDirectionControl;
            }
        }

        private PassNumControl _passNumControl = null;
        public PassNumControl PassNumControl
        {
            get
            {
                if (_passNumControl == null)
                {
                    _passNumControl = new PassNumControl();
                }
                return _passNumControl;
            }
        }

        private PrintSpeedControl _printSpeedControl = null;
        public PrintSpeedControl PrintSpeedControl
        {
            get
            {
                if (_printSpeedControl == null)
                {
                    _printSpeedControl = new PrintSpeedControl();
                }
                return _printSpeedControl;
            }
        }

        /// <summary>
        /// Created on first read, which is the layout step only when the step-correction flag is
        /// set.
        /// </summary>
        private StepCorrectionControl _stepCorrectionControl = null;
        public StepCorrectionControl StepCorrectionControl
        {
            get
            {
                if (_stepCorrectionControl == null)
                {
                    _stepCorrectionControl = new StepCorrectionControl();
                }
                return _stepCorrectionControl;
            }
        }

        /// <summary>
        /// Created lazily, and placed in the grid only when the bidirectional-correction flag is
        /// set.
        /// </summary>
        private BidirectionCorrectionControl _bidirectionCorrectionControl = null;
        public BidirectionCorrectionControl BidirectionCorrectionControl
        {
            get
            {
                if (_bidirectionCorrectionControl == null)
                {
                    _bidirectionCorrectionControl = new BidirectionCorrectionControl();
                }
                return _bidirectionCorrectionControl;
            }
        }


        #endregion
    }
}
