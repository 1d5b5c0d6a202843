/*
 * Offers two drop-down lists of every encoding name the runtime reports, preset to the system
 * default and UTF-8. On Convert it asks for one or more files and rewrites each whole file in
 * place, reading it with the first encoding and writing it back under the same name with the
 * second. Files are handled in the order the dialog returns them, and one message reports either
 * success or the first exception.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// Test tool: rewrites the chosen text files from one encoding to another, in place.
    /// </summary>
    public class Form_ConvertFileEncoding : Form
    {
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

        private ComboBox _sourceEncoding_Control;
        private ComboBox _destEncoding_Control;
        private Button _button_Convert;
        private System.ComponentModel.IContainer components = null;

        public Form_ConvertFileEncoding()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Text = "Convert File Encoding";
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            // Two columns: each label sits right-aligned beside its list, and the Convert button
            // spans both columns on the last row.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);
            new GridData(new Label() { Text = "From", AutoSize = true }, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(SourceEncoding_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(new Label() { Text = "To", AutoSize = true }, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center) { Layout = layout };
            new GridData(DestEncoding_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = layout };
            new GridData(Button_Convert, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false, 2) { Layout = layout };
            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Lists the names from Encoding.GetEncodings and selects the given one. If that name is
        /// not among the items, nothing is selected and Convert later returns at its null check.
        /// </summary>
        private static ComboBox CreateEncodingControl(string selectedName)
        {
            ComboBox control = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            foreach (EncodingInfo info in Encoding.GetEncodings())
            {
                control.Items.Add(info.Name);
            }
            control.SelectedItem = selectedName;
            return control;
        }

        public ComboBox SourceEncoding_Control
        {
            get
            {
                if (_sourceEncoding_Control == null)
                {
                    // On .NET Framework, Encoding.Default is the system's active ANSI code page;
                    // on .NET Core it is UTF-8.
                    _sourceEncoding_Control = CreateEncodingControl(Encoding.Default.WebName);
                }
                return _sourceEncoding_Control;
            }
        }

        public ComboBox DestEncoding_Control
        {
            get
            {
                if (_destEncoding_Control == null)
                {
                    _destEncoding_Control = CreateEncodingControl(Encoding.UTF8.WebName);
                }
                return _destEncoding_Control;
            }
        }

        public Button Button_Convert
        {
            get
            {
                if (_button_Convert == null)
                {
                    _button_Convert = new Button() { Text = "Convert ..." };
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Convert);
                    _button_Convert.Click += _button_Convert_Click;
                }
                return _button_Convert;
            }
        }

        private void _button_Convert_Click(object sender, EventArgs e)
        {
            // Either list may have no selection, as noted at CreateEncodingControl. In that case
            // the click does nothing, not even open the file dialog.
            if (SourceEncoding_Control.SelectedItem == null || DestEncoding_Control.SelectedItem == null)
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog() { Multiselect = true })
            {
                // Cancelling the dialog leaves every file untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Encoding source = Encoding.GetEncoding((string)SourceEncoding_Control.SelectedItem);
                Encoding dest = Encoding.GetEncoding((string)DestEncoding_Control.SelectedItem);
                try
                {
                    // Files are converted one at a time. An exception stops the loop, leaving
                    // earlier files converted and later files unchanged, and the OK message is not
                    // shown.
                    foreach (string fileName in dialog.FileNames)
                    {
                        // The whole file is read into memory before writing, which is what allows
                        // reading and writing the same path. ReadAllText still follows a byte
                        // order mark at the start of the file over the chosen source encoding.
                        File.WriteAllText(fileName, File.ReadAllText(fileName, source), dest);
                    }
                    MessageBox.Show(this, "OK", "Tip");
                }
                catch (Exception ex)
                {
                    // The full exception goes to the log, and the user sees only its message.
                    log.Error(ex);
                    MessageBox.Show(this, ex.Message, "Tip");
                }
            }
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
