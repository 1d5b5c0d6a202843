/*
 * Shows a modal-style dialog that hosts a CustomColorConfigControl for one custom-colour RIP
 * request and keeps it open until at least one colour is chosen. The constructor stores the RIP
 * info and the print job, then builds the window and layout. The hosted control is created lazily
 * from those two values, so both must be set before layout runs. Every close, whether from the
 * Close button or the title bar, passes through the FormClosing handler, which can cancel it.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public class CustomColorConfigForm:Form
    {
        private PrintJobElement _printJobElement;
        private CustomColorConfigControl _customColorConfigControl;
        private CustomColorRipInfo _customColorRipInfo;
        private Button _button_Close;
        private IContainer components;


        /// <summary>
        /// Both properties are assigned before Initialize because Initialize_Layout first touches
        /// CustomColorConfigControl, which builds the control from them. If they were set
        /// afterwards, the control would be built with null values.
        /// </summary>
        public CustomColorConfigForm(CustomColorRipInfo customColorRipInfo,PrintJobElement printJobElement)
        {
            InitializeComponent();
            CustomColorRipInfo = customColorRipInfo;
            PrintJobElement = printJobElement;
            Initialize();
        }

        void Initialize()
        {
            // Replaces the placeholder title set in InitializeComponent with the localized
            // custom-colour title.
            this.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Exception_RIP_CustomColorEnd_Title);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Hooked here rather than on the button so the title-bar close is checked too.
            this.FormClosing += CustomColorConfigForm_FormClosing;
            Initialize_Layout();
        }

        /// <summary>
        /// Blocks every close, whether from the Close button or the title bar, until a colour is
        /// chosen. FF needs no list. Otherwise a null ColorInfoArray counts as empty,
        /// and the close is cancelled with a prompt.
        /// </summary>
        void CustomColorConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CustomColorRipInfo.CustomColorOperation!=ECustomColorOperation.FF)
            {
                if (CustomColorRipInfo.ColorInfoArray==null||CustomColorRipInfo.ColorInfoArray.Length==0)
                {
                    String sInfo = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Other_Exception)+"(Please choose one item at least)";
                    MessageBox.Show(this, sInfo, "Tip");
                    e.Cancel = true;
                }
            }
        }

        void Initialize_Layout()
        {
            // Uses one column, so the config control sits above the Close button.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(CustomColorConfigControl) { Layout = gridLayout };
            // The button is pushed to the right edge of its row, and its cell takes the spare
            // width.
            new GridData(Button_Close,GridLayoutHAlignment.Right,GridLayoutVAlignment.Center,true,false) { Layout = gridLayout };
            // The window size is taken from the layout, so it fits both rows plus the 8-pixel
            // margins.
            Size = gridLayout.PreferredContainerSize;
        }

        public PrintJobElement PrintJobElement
        {
            get { return _printJobElement; }
            set
            {
                _printJobElement = value;
            }
        }

        /// <summary>
        /// Built on first access from the current CustomColorRipInfo and PrintJobElement.
        /// Reassigning either property after that does not reach the control that already exists.
        /// </summary>
        public CustomColorConfigControl CustomColorConfigControl
        {
            get 
            {
                if (_customColorConfigControl==null)
                {
                    _customColorConfigControl = new CustomColorConfigControl(CustomColorRipInfo,PrintJobElement);
                }
                return _customColorConfigControl;
            }
        }

        public CustomColorRipInfo CustomColorRipInfo
        {
            get { return _customColorRipInfo; }
            set
            {
                _customColorRipInfo = value;
            }
        }

        /// <summary>
        /// Created once, so the Click handler is attached only once.
        /// </summary>
        public Button Button_Close
        {
            get
            {
                if (_button_Close==null)
                {
                    _button_Close = new Button();
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                    _button_Close.Click += _button_Close_Click;
                }
                return _button_Close;
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the empty-selection rule can still keep the form open.
        /// </summary>
        void _button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "CustomColorConfigForm";
        }
    }
}
