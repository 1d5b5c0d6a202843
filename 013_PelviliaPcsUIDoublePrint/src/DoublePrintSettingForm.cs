/*
 * Builds the double-print settings window, with a configuration panel at the top, a calibration
 * panel on the right and the preview in the centre. Each panel is created on first access through
 * its property. The configuration panel's Apply event repaints the preview so it shows the newly
 * applied values.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.DoublePrint
{
    public partial class DoublePrintSettingForm : System.Windows.Forms.Form
    {
        private DoublePrintCalibrationControl _doublePrintCalibrationControl = null;
        private DoublePrintPreviewControl _doublePrintPreviewControl = null;
        private DoublePrintConfigControl _doublePrintConfigControl = null;

        public DoublePrintSettingForm()
        {
            this.InitializeComponent();

            this.Initialize();
        }
        void Initialize()
        {
            // Automatic scaling is switched off, so assigning the global font below does not
            // rescale the form.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimizeBox = true;
            this.MaximizeBox = true;
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Double_Print);
            this.Font = GlobalOption.Instance.Font;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            this.Initialize_Layout();
        }
        void Initialize_Layout()
        {
            // The panels are placed at the right, top and centre positions inside an 8-unit
            // margin.
            BorderLayout borderBorderLayout = new BorderLayout(this);
            borderBorderLayout.SetMargins(8, 8, 8, 8);

            new BorderData(this.DoublePrintCalibrationControl, BorderLayoutPosition.Right).Layout= borderBorderLayout;
            new BorderData(this.DoublePrintConfigControl, BorderLayoutPosition.Top).Layout = borderBorderLayout;
            new BorderData(this.DoublePrintPreviewControl, BorderLayoutPosition.Center).Layout = borderBorderLayout;

            // 重置Form的clientSize
            this.ClientSize = borderBorderLayout.PreferredContainerSize;
        }
        public DoublePrintCalibrationControl DoublePrintCalibrationControl
        {
            get
            {
                // The first call, from Initialize_Layout, creates the control, and later callers
                // get that same instance.
                if (this._doublePrintCalibrationControl == null)
                    this._doublePrintCalibrationControl = new DoublePrintCalibrationControl();

                return this._doublePrintCalibrationControl;
            }
        }
        public DoublePrintPreviewControl DoublePrintPreviewControl
        {
            get
            {
                if (this._doublePrintPreviewControl == null)
                    this._doublePrintPreviewControl = new DoublePrintPreviewControl();

                return this._doublePrintPreviewControl;
            }
        }
        public DoublePrintConfigControl DoublePrintConfigControl
        {
            get
            {
                // The Apply handler is attached only when the control is created, so it is never
                // subscribed twice.
                if (this._doublePrintConfigControl == null)
                {
                    this._doublePrintConfigControl = new DoublePrintConfigControl();
                    this._doublePrintConfigControl.Event_Apply += new System.EventHandler(_doublePrintConfigControl_Event_Apply);
                }

                return this._doublePrintConfigControl;
            }
        }

        void _doublePrintConfigControl_Event_Apply(object sender, System.EventArgs e)
        {
            // The preview reads the stored double-print values while it paints, so a repaint is
            // enough to show the applied settings.
            this.DoublePrintPreviewControl.Refresh();
        }
    }
}
