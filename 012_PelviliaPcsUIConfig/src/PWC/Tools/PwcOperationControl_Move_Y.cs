/*
 * Edits a Y move distance for a PWC operation. The user enters a length in the current display
 * unit, and PWCMove_Y_Param converts it to and from a pulse count in
 * SPWCMove_Y_Param.distance_pulse. The constructor builds the label and numeric field, which their
 * properties create lazily, and places them in a GridLayout that sets this control's size. Both
 * conversion directions read the step calibration and the Y head resolution from GlobalConfigDLL
 * on every call, so they use whatever configuration is current at that moment.
 */
using log4net;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.UI.Common;
namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class PwcOperationControl_Move_Y : UserControl
    {
        private static ILog _log = null;

        private Label _moveDistance_Label = null;
        private NumericUpDown _moveDistance_Control = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first so the components container and AutoScaleMode exist
        /// before Initialize sets the font and builds the layout.
        /// </summary>
        public PwcOperationControl_Move_Y()
        {
            InitializeComponent();
            Initialize();
        }
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Reading MoveDistance_Label and MoveDistance_Control here is what first creates them,
            // so both exist once the constructor returns.
            GridLayout Layout = new GridLayout(this, 2);
            Layout.SetSpacing(4, 4);

            new GridData(MoveDistance_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = Layout };
            new GridData(MoveDistance_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = Layout };
            this.Size = Layout.PreferredContainerSize;
        }
        public Label MoveDistance_Label
        {
            get
            {
                if (_moveDistance_Label == null)
                {
                    _moveDistance_Label = new Label();
                    _moveDistance_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Distance));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Label);
                }
                return _moveDistance_Label;
            }
        }

        public NumericUpDown MoveDistance_Control
        {
            get
            {
                if (_moveDistance_Control == null)
                {
                    _moveDistance_Control = new NumericUpDown();
                    _moveDistance_Control.TextAlign = HorizontalAlignment.Center;
                    // The bounds span the full int range, and two decimal places allow fractional
                    // lengths in the current unit.
                    _moveDistance_Control.Minimum = int.MinValue;
                    _moveDistance_Control.Maximum = int.MaxValue;
                    _moveDistance_Control.DecimalPlaces = 2;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Control);
                }
                return _moveDistance_Control;
            }
        }

        public SPWCMove_Y_Param PWCMove_Y_Param
        {
            get
            {
                SPWCMove_Y_Param param = new SPWCMove_Y_Param();

                // The entered length is converted from the current unit to millimetres before the
                // pulse conversion.
                float MoveDistance_4_MillimeterStep = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)MoveDistance_Control.Value);

                SSingleStepParam calibrationInfo = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();
                //头的分辨率
                float headSAPs_4_Pixels = (float)(calibrationInfo.pulse / ((float)calibrationInfo.headNozzle / (float)GlobalConfigDLL.CartInfo_HeadResolution_Y_Get()));
                // headSAPs_4_Pixels is pulse / (headNozzle / Y head resolution), with float casts
                // so the inner division keeps its fraction. Millimetres divided by 25.4 give
                // inches, and multiplying by that factor gives pulses, which the int cast
                // truncates toward zero. Example: pulse 1000, headNozzle 100 and resolution 50
                // give a factor of 500, and 12.7 mm is 0.5 inch, so distance_pulse is 250.
                param.distance_pulse = (int)((MoveDistance_4_MillimeterStep / 25.4f * headSAPs_4_Pixels));

                return param;
            }
            set
            {
                SSingleStepParam calibrationInfo = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();
                //头的分辨率
                float headSAPs_4_Pixels = (float)(calibrationInfo.pulse / ((float)calibrationInfo.headNozzle / (float)GlobalConfigDLL.CartInfo_HeadResolution_Y_Get()));
                // This is the inverse of the getter: 250 pulses / 500 * 25.4 = 12.7 mm, which is
                // then converted to the current unit for display. Because the getter truncates and
                // the field shows two decimals, a set followed by a get may not return exactly the
                // same pulse count.
                float MoveDistance_4_MillimeterStep = value.distance_pulse / headSAPs_4_Pixels * 25.4f;
                StaticHelper.NumericUpDown_SetValue(this.MoveDistance_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(MoveDistance_4_MillimeterStep));
            }
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the child controls.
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
