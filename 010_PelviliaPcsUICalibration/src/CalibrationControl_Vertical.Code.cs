/*
 * Builds a calibration panel with one labelled numeric input per color of a vertical group and a
 * row of apply, apply-and-print and print buttons at the bottom. The layout is built once in the
 * constructor. The center row is filled from Vertical_GroupInfo's color list, and each color's
 * label and input are stored back on its color info entry. All three buttons call Apply, which
 * returns true.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools;
using System;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class CalibrationControl_Vertical : UserControl
    {
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is created on first use and named after the declaring class.
                    string loggerName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        public CalibrationControl_Vertical()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // The shared font is set before the layout is built, so child controls that inherit it
            // are measured with it.
            this.Font = GlobalOption.Instance.Font;

            this.Initialize_Layout();
            this.Initialize_ControlValue();
        }

        private void Initialize_ControlValue()
        {
        }

        #region Business

        private bool Apply()
        {
            return true;
        }

        #region 属性 - Vertical_GroupInfo

        public Vertical_GroupInfo Vertical_GroupInfo
        {
            get { return _vertical_GroupInfo; }
        }
        private Vertical_GroupInfo _vertical_GroupInfo;


        /// <summary>
        /// True only when the group lists more than one color.
        /// </summary>
        public bool IsHaveMultipleColor
        {
            get
            {
                return this.Vertical_GroupInfo.ColorInfoList.Count > 1;
            }
        }

        #endregion

        #endregion

        #region Layout

        private void Initialize_Layout()
        {
            // The color row goes in the center and the buttons in the bottom band, with spacing of
            // 10 each way.
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(10, 10);

            new BorderData(this.CreateCenterControl(), BorderLayoutPosition.Center).Layout = layout;
            new BorderData(this.CreateBottomControl(), BorderLayoutPosition.Bottom).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        private UserControl CreateBottomControl()
        {
            UserControl ctrl = new UserControl();
            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);
            // End alignment places the button group at the far end of the horizontal row.
            layout.RowLayoutAlignment = RowLayoutAlignment.End;

            new RowData(this.CalibrationApplyPrintButtonControl).Layout = layout;

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (_calibrationApplyPrintButtonControl == null)
                {
                    // Handlers are attached once, when the button control is first created.
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);
                    _calibrationApplyPrintButtonControl.Button_Apply.Click += new EventHandler(Button_Apply_Click);
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += new EventHandler(Button_ApplyPrint_Click);
                    _calibrationApplyPrintButtonControl.Button_Print.Click += new EventHandler(Button_Print_Click);
                }
                return _calibrationApplyPrintButtonControl;
            }
        }
        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;

        private void Button_Print_Click(object sender, EventArgs e)
        {
            this.Apply();
        }

        private void Button_ApplyPrint_Click(object sender, EventArgs e)
        {
            this.Apply();
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            this.Apply();
        }

        private UserControl CreateCenterControl()
        {
            UserControl ctrl = new UserControl();
            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);
            layout.SetSpacing(10, 10);

            // Without group info no color controls are added, and the center panel is sized with
            // no children.
            if (this.Vertical_GroupInfo != null)
            foreach (Vertical_ColorInfo colorInfo in this.Vertical_GroupInfo.ColorInfoList)
            {
                new RowData(this.CreateColorControl(colorInfo)).Layout = layout;
            }

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        private UserControl CreateColorControl(Vertical_ColorInfo colorInfo)
        {
            UserControl ctrl = new UserControl();
            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);

            Label colorNameLabel = new Label();
            // Shows the color name followed by the fixed text 99.9.
            colorNameLabel.Text = colorInfo.ColorName + " 99.9";
            colorNameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            GlobalOption.Instance.SetFont_AdjustControlSize(colorNameLabel);

            // Keeping the created label and input on colorInfo lets other code reach each color's
            // controls through the group info.
            colorInfo.Control_Label = colorNameLabel;
            new RowData(colorNameLabel).Layout = layout;

            NumericUpDown valueControl = new NumericUpDown();
            valueControl.Font = GlobalOption.Instance.Font;
            // Inputs accept whole values from -100 to 100.
            valueControl.Maximum = 100;
            valueControl.Minimum = -100;
            valueControl.Width = 80;
            valueControl.TextAlign = HorizontalAlignment.Center;
             // The base color's input is disabled so its value cannot be edited.
             valueControl.Enabled = !IsBaseColorName(colorInfo.ColorName);

            colorInfo.Control_Value = valueControl;
            new RowData(valueControl).Layout = layout;

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        private bool IsBaseColorName(string colorName)
        {
            // Lower-casing first makes the match case-insensitive, so both k and K count as the
            // base color.
            colorName = colorName.ToLower();
            return colorName == "k";
        }

        #endregion
    }
}
