/*
 * Provides the MN data editing panel: a Read/Write button row above an MnDataEditTableControl. A
 * shared HeadIndexControl supplies the target head, and a shared WaveAndMnDataCurveControl_ALL
 * draws the data. Read pulls the selected head's data through VelreViaDLL into the table, and
 * Write sends the table's rows back. Whenever the table raises its change event, a fresh curve
 * parameter holding the table's list and selected row is pushed to the curve control. The button
 * handlers dereference HeadIndexControl and the change handler dereferences the curve control, so
 * both must be non-null by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class ContainerControl_MnData : UserControl
    {
        log4net.ILog _log;
        UserControl _control_1;
        Button _button_Write;
        Button _button_Read;
        MnDataEditTableControl _mnDataEditTableControl;
        WaveAndMnDataCurveControl_ALL _waveAndMnDataCurveControl_ALL;
        HeadIndexControl _headIndexControl;
        IContainer components;

        /// <summary>
        /// InitializeComponent runs first so components exists; the shared controls are assigned
        /// before Initialize so the head subscription is in place once the panel is built.
        /// </summary>
        public ContainerControl_MnData(HeadIndexControl headIndexControl, WaveAndMnDataCurveControl_ALL waveAndMnDataCurveControl_ALL)
            : base()
        {

            InitializeComponent();

            HeadIndexControl = headIndexControl;
            WaveAndMnDataCurveControl_ALL = waveAndMnDataCurveControl_ALL;

            Initialize();
        }

        /// <summary>
        /// Created on first use and named after this class, because GetCurrentMethod inside this
        /// getter has ContainerControl_MnData as its declaring type.
        /// </summary>
        log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        void Initialize()
        {  
            Initialize_Layout();
        }

        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);

            // Reading Control_1 here creates both buttons and wires their Click handlers; reading
            // MnDataEditTableControl creates the table and subscribes to its change event.
            new GridData(Control_1, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, false, false).Layout = gridLayout;
            new GridData(MnDataEditTableControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, false).Layout = gridLayout;

            Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Built once on first access: a plain UserControl holding Read then Write, sized to its
        /// own grid's preferred size before it is placed in the outer layout.
        /// </summary>
        public UserControl Control_1
        {
            get {
                if (_control_1 == null)
                {
                    _control_1 = new UserControl();
                    GridLayout gridLayout = new GridLayout(_control_1, 2);
                    gridLayout.SetSpacing(4, 4);

                    new GridData(Button_Read, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;
                    new GridData(Button_Write, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;

                    _control_1.Size = gridLayout.PreferredContainerSize;
                }
                return _control_1; 
            }
        }

        public Button Button_Write
        {
            get
            {
                if (_button_Write == null)
                {
                    _button_Write = new Button();
                    _button_Write.Text = "Write";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Write);
                    _button_Write.Click += _button_Write_Click;                    
                }
                return _button_Write;
            }
        }

        /// <summary>
        /// Needs a head selected; a CurrentHeadIndex below 0 shows a tip and sends nothing. The
        /// whole table list goes out as one array, and only a true result is reported: a false
        /// result shows no message.
        /// </summary>
        void _button_Write_Click(object sender, EventArgs e)
        {
            if (HeadIndexControl.CurrentHeadIndex < 0)
            {
                MessageBox.Show(this, "Please select the head id.", "Tip");
                return;
            }

            bool b = VelreViaDLL.WriteMnData(HeadIndexControl.CurrentHeadIndex, MnDataEditTableControl.MnData_List.ToArray());
            if (b)
            {
                MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Utility_1029__TransmitSuccess), "Tip");
            }
        }

        public Button Button_Read
        {
            get {
                if (_button_Read == null)
                {
                    _button_Read = new Button();
                    _button_Read.Text = "Read";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Read);
                    _button_Read.Click += _button_Read_Click;
                }
                return _button_Read; 
            }
        }

        /// <summary>
        /// Unlike Write, a missing head returns silently with no tip. The returned array is copied
        /// into a new List before being given to the table.
        /// </summary>
        void _button_Read_Click(object sender, EventArgs e)
        {
            if (HeadIndexControl.CurrentHeadIndex < 0)
            {
                return;
            }

            SMnData[] mnData_Array = VelreViaDLL.ReadMnData(HeadIndexControl.CurrentHeadIndex);

            List<SMnData> mnData_List = new List<SMnData>();
            mnData_List.AddRange(mnData_Array);
            MnDataEditTableControl.MnData_List = mnData_List;
        }

        /// <summary>
        /// Subscribed to Event_MnData_Changed once, at creation; that event is the only trigger for
        /// curve updates in this class.
        /// </summary>
        public MnDataEditTableControl MnDataEditTableControl
        {
            get
            {
                if (_mnDataEditTableControl == null)
                {
                    _mnDataEditTableControl = new MnDataEditTableControl();
                    _mnDataEditTableControl.Event_MnData_Changed += _mnDataEditTableControl_Event_MnData_Changed;
                }
                return _mnDataEditTableControl;
            }
        }

        void _mnDataEditTableControl_Event_MnData_Changed(object sender, EventArgs e)
        {
            UpdateDataSource_MnDataCurve();
        }

        /// <summary>
        /// Builds new parameter objects on every call rather than changing the curve control's
        /// current ones; assigning MnDataCurveParam_ALL is the hand-off. Throws
        /// NullReferenceException if WaveAndMnDataCurveControl_ALL is null.
        /// </summary>
        void UpdateDataSource_MnDataCurve()
        {
            MnDataCurveParam mnDataCurveParam = new MnDataCurveParam();
            mnDataCurveParam.SelectedIndex = MnDataEditTableControl.SelectedMnData_Index;
            mnDataCurveParam.MnDataList = MnDataEditTableControl.MnData_List;

            MnDataCurveParam_ALL mnDataCurveParam_ALL = new MnDataCurveParam_ALL();
            mnDataCurveParam_ALL.MnDataCurveParam = mnDataCurveParam;

            WaveAndMnDataCurveControl_ALL.MnDataCurveParam_ALL = mnDataCurveParam_ALL;
        }

        public WaveAndMnDataCurveControl_ALL WaveAndMnDataCurveControl_ALL
        {
            get { return _waveAndMnDataCurveControl_ALL; }
            set { _waveAndMnDataCurveControl_ALL = value; }
        }

        /// <summary>
        /// Each non-null assignment adds another Event_HeadIndex_Changed handler and none is ever
        /// removed, so assigning the same control twice makes the handler run twice per change.
        /// </summary>
        public HeadIndexControl HeadIndexControl
        {
            get { return _headIndexControl; }
            set 
            {
                _headIndexControl = value;
                if (_headIndexControl != null)
                {
                    _headIndexControl.Event_HeadIndex_Changed += _headIndexControl_Event_HeadIndex_Changed;
                }
            }
        }

        void _headIndexControl_Event_HeadIndex_Changed(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose; the base class then releases the
        /// window handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
