/*
 * Shows a label and a drop-down list of the X job resolutions the configuration supports, laid out
 * in one horizontal row. The list is filled once, when layout first reaches the combo box, and the
 * largest supported value is preselected. XResolution reads the selected item back as an int and
 * falls back to 0 when that fails.
 */
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using System;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class CalibrationResolutionControl : UserControl
    {
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string loggerName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        public CalibrationResolutionControl()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            this.Initialize_Layout();
        }

        #region Layout

        private void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);
            layout.SetSpacing(4, 4);

            Label xResolutionLabel = new Label()
            {
                Font=GlobalOption.Instance.Font,
                Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(X)",
            };
            // Sized to its preferred size for its text and font before it is added to the row.
            xResolutionLabel.Size = xResolutionLabel.GetPreferredSize(System.Drawing.Size.Empty);
            new RowData(xResolutionLabel).Layout = layout;

            XResolutionControl.Font = GlobalOption.Instance.Font;
            XResolutionControl.Height = 30;
            new RowData(XResolutionControl).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx XResolutionControl
        {
            get
            {
                if (_xResolutionControl == null)
                {
                    _xResolutionControl = new ComboBoxEx();
                    _xResolutionControl.DropDownStyle = ComboBoxStyle.DropDownList;

                    int[] xResolutionValueList = GlobalConfigDLL.XJobResolution_SupportList_Get();
                    // A null or empty list leaves the box with no items and no selection, and
                    // XResolution then returns 0.
                    if (xResolutionValueList != null &&
                        xResolutionValueList.Length > 0)
                    {
                        int maxVale = 0;
                        foreach (int value in xResolutionValueList)
                        {
                            this._xResolutionControl.Items.Add(value);

                            // Tracks the largest value while adding items; with 360, 720 and 540
                            // the selection is 720.
                            maxVale = Math.Max(value, maxVale);
                        }

                        // Items are boxed ints, so assigning the boxed maximum selects the equal
                        // item.
                        _xResolutionControl.SelectedItem = maxVale;
                    }
                }
                return _xResolutionControl;
            }
        }
        private ComboBoxEx _xResolutionControl;

        public int XResolution
        {
            get
            {
                int resolution = 0;
                try
                {
                    // Unboxing a null SelectedItem throws; the exception is logged and 0 is
                    // returned.
                    resolution = (int)XResolutionControl.SelectedItem;
                }
                catch (Exception ex)
                {
                    this.log.Error(ex);
                }
                return resolution;
            }
        }
        #endregion
    }
}
