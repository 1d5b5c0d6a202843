/*
 * Confirms and runs a height measurement from a small fixed dialog. The constructor stores whether
 * a print is waiting, and then Initialize builds the localized title, the question text and the OK
 * and Cancel buttons, and sizes the form from a two-column grid. When the operation file exists,
 * OK runs it through PWCControllerDLL, and in every case it returns OK. Cancel, or Escape, returns
 * Cancel through the button's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// 测量高度: asked before a print when measureHeight_BeforePrint is set. OK runs the height
    /// measurement (the Style-1 operation file, as Tools > measure height does) and closes with OK,
    /// so the print goes on; Cancel closes with Cancel and the print is dropped.
    /// </summary>
    public class MeasureHeightForm : Form
    {
        /// <summary>
        /// The logger is created on first use and named after this form's type.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string logName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logName);
                }
                return _log;
            }
        }

        private readonly bool _beforePrint;
        private Label _message_Label;
        private Button _button_OK;
        private Button _button_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <param name="beforePrint">true when a print waits for this dialog; the text then says
        /// the print follows the measurement.</param>
        public MeasureHeightForm(bool beforePrint)
        {
            // This is stored before Initialize runs, because the message text built there depends
            // on it.
            _beforePrint = beforePrint;
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            List<string> title = new List<string>();
            title.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Measure));
            title.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height));
            // The title joins the localized words for measure and height with StringConnect, and
            // the same text starts the message below.
            this.Text = LanguageResource.StringConnect(title);
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // Enter clicks OK, so it runs the measurement just as a mouse click does; Escape
            // clicks Cancel.
            this.AcceptButton = Button_OK;
            this.CancelButton = Button_Cancel;

            // For a title T, the message reads "T -> Print ?" when a print waits and "T ?"
            // otherwise.
            Message_Label.Text = this.Text + (_beforePrint ? " -> Print" : "") + " ?";
            GlobalOption.Instance.SetFont_AdjustControlSize(Message_Label);

            // The message is bound first, with a trailing argument of 2, then OK and Cancel; the
            // form then takes the layout's preferred size.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);
            new GridData(Message_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true, 2) { Layout = layout };
            new GridData(Button_OK, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(Button_Cancel, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false) { Layout = layout };
            this.Size = layout.PreferredContainerSize;
        }

        public Label Message_Label
        {
            get
            {
                if (_message_Label == null)
                {
                    _message_Label = new Label();
                }
                return _message_Label;
            }
        }

        public Button Button_OK
        {
            get
            {
                if (_button_OK == null)
                {
                    _button_OK = new Button();
                    _button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);
                    // The Click handler is attached once, when the button is first created; OK has
                    // no DialogResult of its own, so the handler sets it.
                    _button_OK.Click += _button_OK_Click;
                }
                return _button_OK;
            }
        }

        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();
                    _button_Cancel.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                    // A DialogResult of Cancel makes a click end the dialog with no handler, and
                    // this is what Escape triggers through CancelButton.
                    _button_Cancel.DialogResult = DialogResult.Cancel;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                }
                return _button_Cancel;
            }
        }

        /// <summary>
        /// Without the operation file there is nothing to run; the dialog then only confirms.
        /// </summary>
        private void _button_OK_Click(object sender, EventArgs e)
        {
            // File.Exists returns false rather than throwing for a null or empty path, so an unset
            // path also skips the run.
            string operationFile = StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1;
            if (File.Exists(operationFile))
            {
                log.Info("measure height : " + operationFile);
                // The form closes only after this call returns, and the call is made with the
                // operation file and the Measure_Height status.
                PWCControllerDLL.MultipleOperation_3(
                    true,
                    IntPtr.Zero,
                    0xffffffff,
                    true,
                    operationFile,
                    EPrinterStatus.Measure_Height);
            }
            // DialogResult is set before Close so the caller reads OK, whether or not the
            // measurement ran.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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
