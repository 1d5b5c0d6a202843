/*
 * Edits one bit of an Mn value with a Low/High pair of radio buttons placed side by side. The bit
 * is fixed by the constructor argument and cannot be changed afterwards. MnValue reads back either
 * 0 or the mask 1 << BitIndex, and setting it checks the button that matches that bit of the given
 * value. For example, with BitIndex 2, setting 6 (binary 110) checks High, and reading then
 * returns 4.
 */
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class MnValueControl : UserControl
    {
        #region Constructor
        public MnValueControl(int bitIndex)
        {
            InitializeComponent();
            BitIndex = bitIndex;
            Initialize();
        }
        #endregion

        #region log
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string nameSpaceClassName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(nameSpaceClassName);
                }
                return _log;
            }
        }
        #endregion

        #region Initialize
        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Two columns, so Low and High share a single row.
            GridLayout layout = new GridLayout(this, 2);
            new GridData(Low_RadioButton, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, true).Layout = layout;
            new GridData(High_RadioButton, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, true).Layout = layout ;
            (this as Control).Size = layout.PreferredContainerSize;
        }
        #endregion

        #region Low_RadioButton
        public RadioButton Low_RadioButton
        {
            get
            {
                if (_low_RadioButton == null)
                {
                    _low_RadioButton = new RadioButton();
                    _low_RadioButton.Text = "Low";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_low_RadioButton);
                }
                return _low_RadioButton;
            }
        }
        private RadioButton _low_RadioButton;
        #endregion

        #region High_RadioButton
        public RadioButton High_RadioButton
        {
            get
            {
                if (_high_RadioButton == null)
                {
                    _high_RadioButton = new RadioButton();
                    _high_RadioButton.Text = "High";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_high_RadioButton);
                }
                return _high_RadioButton;
            }
        }
        private RadioButton _high_RadioButton;
        #endregion

        #region MnValue
        /// <summary>
        /// The getter refuses a negative BitIndex by throwing CustomApplicationException. It
        /// returns 0 only when Low is checked; in any other state it returns the mask alone, never
        /// other bits of the value it was set from.
        /// </summary>
        public int MnValue
        {
            get
            {
                if (BitIndex < 0)
                {
                    throw new CustomApplicationException("BitIndex = " + BitIndex);
                }
                if (Low_RadioButton.Checked)
                {
                    return 0;
                }
                return 1 << BitIndex;
            }
            set
            {
                // Both buttons are set explicitly from the same bit test, so exactly one ends up
                // checked whatever the previous state was. For example, with BitIndex 0 and value
                // 0x02, the bit is clear and Low is checked.
                Low_RadioButton.Checked = ((1 << BitIndex & value) == 0) ;
                High_RadioButton.Checked = ((1 << BitIndex & value) != 0) ;
            }
        }
        #endregion

        #region BitIndex
        /// <summary>
        /// Private and assigned only by the constructor.
        /// </summary>
        private int BitIndex
        {
            get
            {
                return _bitIndex;
            }
            set
            {
                _bitIndex = value;
            }
        }
        private int _bitIndex = -1;
        #endregion

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
