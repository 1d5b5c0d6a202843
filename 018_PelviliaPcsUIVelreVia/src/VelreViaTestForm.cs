/*
 * Test form holding a head id box, a numeric box labelled from the string resource table, Write
 * and Read buttons, and an AllVoltageControl built in Bit_2_DotCount_2 mode. The constructor runs
 * the designer setup, centers the form on its parent and builds a two-column grid; the first
 * access to each lazy property during that pass creates the control. The buttons pass only the
 * head id, cast to int, to a TestFunc: DataProcessInterfaceDLL's for Write and DLLParentDLL's for
 * Read.
 */
using System;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using log4net;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public partial class VelreViaTestForm : Form
    {
        AllVoltageControl _allVoltageControl;


        Label _label_headId;
        NumericUpDown _headId_NumericUpDown;

        Label _label_Address;
        NumericUpDown _address_NumericUpDown;

        Button _writeWaveData_Button;
        Button _readWaveData_Button;
      


        public VelreViaTestForm()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            this.StartPosition = FormStartPosition.CenterParent;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // With two columns, each label sits beside its box and the two buttons sit
            // right-aligned. The voltage control gets the 2, 1 span arguments to match the grid's
            // two columns. The form takes the layout's preferred size once every cell is in.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);

            new GridData(Label_headId, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(HeadId_NumericUpDown, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            new GridData(Label_Address, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Address_NumericUpDown, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;

            new GridData(WriteWaveData_Button, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(ReadWaveData_Button, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;

            new GridData(this.AllVoltageControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout;
            this.Size = layout.PreferredContainerSize;
        }


        public AllVoltageControl AllVoltageControl
        {
            get
            {
                if (_allVoltageControl == null)
                {
                    // Created once, in Bit_2_DotCount_2 mode; the getter never rebuilds it, so the
                    // mode stays fixed for the form's lifetime.
                    _allVoltageControl = new AllVoltageControl(EWaveMode.Bit_2_DotCount_2);
                }
                return _allVoltageControl;
            }
        }

        public Label Label_headId
        {
            get
            {
                if (_label_headId == null)
                {
                    _label_headId = new Label();
                    _label_headId.Text = "HeadId";
                }
                return _label_headId;
            }
        }

        public NumericUpDown HeadId_NumericUpDown
        {
            get
            {
                if (_headId_NumericUpDown == null)
                {
                    _headId_NumericUpDown = new NumericUpDown();
                    _headId_NumericUpDown.Minimum = 0;
                    // The range 0 to 100 keeps the int casts in both click handlers within 0 to
                    // 100.
                    _headId_NumericUpDown.Maximum = 100;

                    _headId_NumericUpDown.TextAlign = HorizontalAlignment.Center;

                }
                return _headId_NumericUpDown;
            }
        }


        public Label Label_Address
        {
            get
            {
                if (_label_Address == null)
                {
                    _label_Address = new Label();
                    // The text comes from the localized string table entry IDS_STR_EXPOSAL and is
                    // read once, when the label is first created.
                    _label_Address.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_STR_EXPOSAL);
                }
                return _label_Address;
            }
        }

        public NumericUpDown Address_NumericUpDown
        {
            get
            {
                if (_address_NumericUpDown == null)
                {
                    _address_NumericUpDown = new NumericUpDown();
                    _address_NumericUpDown.Minimum = 0;
                    // The upper bound int.MaxValue keeps every accepted value representable as an
                    // int.
                    _address_NumericUpDown.Maximum = int.MaxValue;

                    _address_NumericUpDown.TextAlign = HorizontalAlignment.Center;

                }
                return _address_NumericUpDown;
            }
        }

        public Button WriteWaveData_Button
        {
            get
            {
                if (_writeWaveData_Button == null)
                {
                    _writeWaveData_Button = new Button();
                    _writeWaveData_Button.Text = "Write";
                    // The handler is attached inside the null check, so the button carries a
                    // single Click subscription however often the property is read.
                    _writeWaveData_Button.Click += _writeWaveData_Button_Click;
                }
                return _writeWaveData_Button;
            }
        }



        public Button ReadWaveData_Button
        {
            get
            {
                if (_readWaveData_Button == null)
                {
                    _readWaveData_Button = new Button();
                    _readWaveData_Button.Text = "Read";
                    _readWaveData_Button.Click += _readWaveData_Button_Click;
                }
                return _readWaveData_Button;
            }
        }

        void _readWaveData_Button_Click(object sender, EventArgs e)
        {
            // Read passes the current head id to DLLParentDLL.TestFunc.
            DLLParentDLL.TestFunc((int)HeadId_NumericUpDown.Value);
        }

        void _writeWaveData_Button_Click(object sender, EventArgs e)
        {
            // Write passes the same head id to DataProcessInterfaceDLL.TestFunc instead.
            DataProcessInterfaceDLL.TestFunc((int)HeadId_NumericUpDown.Value);
        }
    }
}
