/*
 * Lets the user read and set the version number of a named file through GlobalConfigDLL. The path
 * and name text boxes name the file. The MaxVersion button puts the highest version into one
 * spinner, and the NewVersion button sends the other spinner's value as the version to set. Each
 * child control is built lazily by its property getter the first time Initialize_Layout reads it,
 * so the layout step is also what creates the controls and attaches their Click handlers. Both
 * buttons read the text boxes at click time, so whatever text is there, including empty text, goes
 * to the DLL as is.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.DataType.DLLWrap;
using myUI = Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.ConfigFileVersion
{
    public partial class FileVersionControl : UserControl
    {
        #region 成员变量
        private log4net.ILog _log;
        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FileVersionControl()
        {
            // InitializeComponent runs first because it creates the components container and sets
            // font-based auto scaling before Initialize_Layout builds and sizes the children.
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region 属性
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string _className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(_className);
                }
                return _log;
            }
        }
        #endregion
        #region 初始化

        void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Four columns: rows one and two each pair a label with a text box that spans the
            // other three columns (span 3, 1), and row three holds the MaxVersion button and
            // spinner followed by the NewVersion button and spinner.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 4);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(FilePath_Label, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(FilePath_TextBox, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false, 3, 1) { Layout = gridLayout };

            new Pelvilia.Common.UI.Layout.GridData(FileName_Label, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(FileName_TextBox, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false, 3, 1) { Layout = gridLayout };

            new Pelvilia.Common.UI.Layout.GridData(Resolution_MaxVersion_Button, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(Resolution_MaxVersion_Control, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };

            new Pelvilia.Common.UI.Layout.GridData(Resolution_NewVersion_Button, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(Resolution_NewVersion_Control, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };

            // Sizes the control to the size the grid reports for its margins, spacing and
            // children, so this must come after every GridData is attached.
            Size = gridLayout.PreferredContainerSize;
        }
        #endregion

        #region 属性

        public Label FilePath_Label
        {
            get
            {
                // Created once on first access; later reads return the same Label, so text and
                // font setup run only once.
                if (_filePath_Label == null)
                {
                    _filePath_Label = new Label();
                    _filePath_Label.Text = "File Path";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_filePath_Label);
                }
                return _filePath_Label;
            }
        }
        private Label _filePath_Label;

        public TextBox FilePath_TextBox
        {
            get
            {
                if (_filePath_TextBox == null)
                {
                    _filePath_TextBox = new TextBox();
                    // Starts prefilled with a fixed directory, while the file name box starts
                    // empty.
                    _filePath_TextBox.Text = @"e:\SRC\Repository\PCS\CSharp\APcs.MainApp\AssemblyData\Variable\";
                }
                return _filePath_TextBox;
            }
        }
        private TextBox _filePath_TextBox;

        public Label FileName_Label
        {
            get
            {
                if (_fileName_Label == null)
                {
                    _fileName_Label = new Label();
                    _fileName_Label.Text = "File Name";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_fileName_Label);
                }
                return _fileName_Label;
            }
        }
        private Label _fileName_Label;

        public TextBox FileName_TextBox
        {
            get
            {
                if (_fileName_TextBox == null)
                {
                    _fileName_TextBox = new TextBox();
                }
                return _fileName_TextBox;
            }
        }
        private TextBox _fileName_TextBox;

        public Label Resolution_Label
        {
            get
            {
                if (_resolution_Label == null)
                {
                    _resolution_Label = new Label();
                    _resolution_Label.Text = "ResolutionOption.xml";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_Label);
                }
                return _resolution_Label;
            }
        }
        private Label _resolution_Label;


        public NumericUpDown Resolution_NewVersion_Control
        {
            get
            {
                if (_resolution_NewVersion_Control == null)
                {
                    _resolution_NewVersion_Control = new NumericUpDown();
                    // The range 0 to 99999 fits in an int, so the cast in the NewVersion handler
                    // cannot overflow.
                    _resolution_NewVersion_Control.Minimum = 0;
                    _resolution_NewVersion_Control.Maximum = 99999;
                    _resolution_NewVersion_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_NewVersion_Control);
                }
                return _resolution_NewVersion_Control;
            }
        }
        private NumericUpDown _resolution_NewVersion_Control;

        public Button Resolution_NewVersion_Button
        {
            get
            {
                if (_resolution_NewVersion_Button == null)
                {
                    _resolution_NewVersion_Button = new Button();
                    _resolution_NewVersion_Button.Text = "NewVersion";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_NewVersion_Button);
                    // Attached inside the null check, so the handler is subscribed once however
                    // often the property is read.
                    _resolution_NewVersion_Button.Click += _resolution_Button_NewVersion_Click;
                }
                return _resolution_NewVersion_Button;
            }
        }
        private Button _resolution_NewVersion_Button;

        private void _resolution_Button_NewVersion_Click(Object sender, EventArgs e)
        {
            // Value is a decimal and is cast to int. With the spinner's range and no decimal
            // places set, this passes the whole number shown; for example, 12 goes to the DLL as
            // 12.
            GlobalConfigDLL.FileVersion_SetVersion(FilePath_TextBox.Text
                , FileName_TextBox.Text
                , (int)(Resolution_NewVersion_Control.Value));
        }
        public Button Resolution_MaxVersion_Button
        {
            get
            {
                if (_resolution_MaxVersion_Button == null)
                {
                    _resolution_MaxVersion_Button = new Button();
                    _resolution_MaxVersion_Button.Text = "MaxVersion";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_MaxVersion_Button);
                    // As with NewVersion, the handler is attached only when the button is first
                    // created.
                    _resolution_MaxVersion_Button.Click += _resolution_Button_MaxVersion_Click;
                }
                return _resolution_MaxVersion_Button;
            }
        }
        private Button _resolution_MaxVersion_Button;

        private void _resolution_Button_MaxVersion_Click(Object sender, EventArgs e)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException for numbers outside Minimum
            // and Maximum, so a DLL result below 0 or above 99999 raises an exception here instead
            // of being shown.
            Resolution_MaxVersion_Control.Value = (decimal)GlobalConfigDLL.FileVersion_GetMaxVersion(FilePath_TextBox.Text, FileName_TextBox.Text);
        }
        public NumericUpDown Resolution_MaxVersion_Control
        {
            get
            {
                if (_resolution_MaxVersion_Control == null)
                {
                    _resolution_MaxVersion_Control = new NumericUpDown();
                    // Same 0 to 99999 range as the NewVersion spinner; the MaxVersion handler
                    // writes the DLL result straight into Value.
                    _resolution_MaxVersion_Control.Minimum = 0;
                    _resolution_MaxVersion_Control.Maximum = 99999;
                    _resolution_MaxVersion_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_resolution_MaxVersion_Control);
                }
                return _resolution_MaxVersion_Control;
            }
        }
        private NumericUpDown _resolution_MaxVersion_Control;


        #endregion

        #region PCS相关
        #endregion
    }
}
