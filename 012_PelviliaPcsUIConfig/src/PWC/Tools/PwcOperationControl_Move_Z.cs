/*
 * Edits a Z move distance for a PWC operation directly in pulses, with no unit or calibration
 * conversion. The constructor lays out a lazily created label and an integer numeric field, and
 * PWCMove_Z_Param copies the field value into and out of SPWCMove_Z_Param.distance_pulse.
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
    public class PwcOperationControl_Move_Z : UserControl
    {
        private static ILog _log = null;

        private Label _moveDistance_Label = null;
        private NumericUpDown _moveDistance_Control = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent runs first so the container and AutoScaleMode are set before
        /// Initialize applies the font and builds the layout that creates both child controls.
        /// </summary>
        public PwcOperationControl_Move_Z()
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
                    // The label appends a fixed "(Pulse)" suffix instead of a length unit,
                    // matching the raw pulse value the field holds.
                    _moveDistance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Distance)+ "(Pulse)";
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
                    // No DecimalPlaces is set, so the field keeps the NumericUpDown default of
                    // zero and shows whole pulses. The int bounds keep every value convertible to
                    // int in the getter.
                    _moveDistance_Control.Minimum = int.MinValue;
                    _moveDistance_Control.Maximum = int.MaxValue;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_moveDistance_Control);
                }
                return _moveDistance_Control;
            }
        }
        public SPWCMove_Z_Param PWCMove_Z_Param
        {
            get
            {
                SPWCMove_Z_Param param = new SPWCMove_Z_Param();
                // The decimal-to-int cast truncates toward zero, and it cannot overflow because
                // Minimum and Maximum are the int limits.
                param.distance_pulse = (int)(MoveDistance_Control.Value);


                return param;
            }
            set
            {

                // The stored pulse count is shown as it is, with no unit or calibration
                // conversion.
                StaticHelper.NumericUpDown_SetValue(this.MoveDistance_Control, value.distance_pulse);
            }
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then defers to the base
        /// class, which releases the child controls.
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
