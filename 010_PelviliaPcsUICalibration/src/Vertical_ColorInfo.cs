/*
 * Pairs one vertical calibration color with its WinForms Label and NumericUpDown, so its caption
 * and editable value are kept together.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Vertical_ColorInfo
    {
        /// <summary>
        /// Both control fields stay null until a caller assigns the controls.
        /// </summary>
        private Label _control_Label;

        public Label Control_Label
        {
            get { return _control_Label; }
            set { _control_Label = value; }
        }

        private NumericUpDown _control_Value;

        public NumericUpDown Control_Value
        {
            get { return _control_Value; }
            set { _control_Value = value; }
        }
        public string ColorName
        {
            get
            {
                return null;
            }
        }
    }
}
