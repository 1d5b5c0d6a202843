/*
 * Provides the wave data editing panel: a row with an All Row check box, a unit combo box and
 * Read/Write buttons above a WaveDataEditTableControl. A shared HeadIndexControl supplies the
 * head. When the head changes, the two selectors are enabled or disabled and the combo is refilled
 * with that head's row indexes, shown by unit name. Read loads one unit's waveform from
 * VelreViaDLL into the table. Write sends the table to one unit directly, or opens a
 * Form_WaveData_IO dialog when no single unit is chosen. Table edits and combo selection push a
 * fresh curve parameter to the shared WaveAndMnDataCurveControl_ALL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class ContainerControl_WaveData : UserControl
    {
        log4net.ILog _log;
        CheckBox _allRow_CheckBox;
        ComboBoxEx _unitIndex_ComboBox;
        WaveDataEditTableControl _waveDataEditTableControl;
        Button _read_Button;
        Button _write_Button;
        UserControl _control_1;
        WaveAndMnDataCurveControl_ALL _waveAndMnDataCurveControl_ALL;
        HeadIndexControl _headIndexControl;
        IContainer components;

        /// <summary>
        /// HeadIndexControl must be assigned before Initialize, because building the layout creates
        /// AllRow_CheckBox and UnitIndex_ComboBox, whose getters read CurrentHeadIndex; a null
        /// HeadIndexControl throws there.
        /// </summary>
        public ContainerControl_WaveData(HeadIndexControl headIndexControl, WaveAndMnDataCurveControl_ALL waveAndMnDataCurveControl_ALL)
            : base()
        {

            InitializeComponent();

            HeadIndexControl = headIndexControl;
            WaveAndMnDataCurveControl_ALL = waveAndMnDataCurveControl_ALL;

            Initialize();
        }

        /// <summary>
        /// Created on first use and named after this class, because the getter's declaring type is
        /// ContainerControl_WaveData.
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

            new GridData(Control_1, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, false, false).Layout = gridLayout;
            new GridData(WaveDataEditTableControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, false).Layout = gridLayout;

            Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Built once; the box starts enabled only when a head is already selected.
        /// </summary>
        public CheckBox AllRow_CheckBox
        {
            get
            {
                if (_allRow_CheckBox == null)
                {
                    _allRow_CheckBox = new CheckBox();
                    _allRow_CheckBox.Text = "All Row";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_allRow_CheckBox);
                    // The field is already assigned at this point, so going through the property
                    // returns it instead of recursing.
                    AllRow_CheckBox.Enabled = (HeadIndexControl.CurrentHeadIndex >= 0);
                    _allRow_CheckBox.CheckedChanged += _allRow_CheckBox_CheckedChanged;
                }
                return _allRow_CheckBox;
            }
        }

        /// <summary>
        /// Only the combo's enabled state is updated; the curve is not refreshed, even though
        /// CurrentUnitIndex changes (it becomes -1 while the box is checked).
        /// </summary>
        void _allRow_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Example: head 2 selected and box unchecked gives enabled; box checked, or head -1,
            // gives disabled.
            UnitIndex_ComboBox.Enabled = (!AllRow_CheckBox.Checked) && (!(HeadIndexControl.CurrentHeadIndex < 0));
        }

        /// <summary>
        /// DropDownList restricts choices to the items added by Update_RowIndexList; each item is a
        /// Value_vs_DisplayName whose Value is an int row index.
        /// </summary>
        ComboBoxEx UnitIndex_ComboBox
        {
            get
            {
                if (_unitIndex_ComboBox == null)
                {
                    _unitIndex_ComboBox = new ComboBoxEx();
                    _unitIndex_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Reading AllRow_CheckBox creates the check box if it does not exist yet; the
                    // combo field is already set, so reading UnitIndex_ComboBox here does not
                    // recurse.
                    UnitIndex_ComboBox.Enabled = (!AllRow_CheckBox.Checked) && (!(HeadIndexControl.CurrentHeadIndex < 0));
                    _unitIndex_ComboBox.SelectedIndexChanged += _unitIndex_ComboBox_SelectedIndexChanged;
                }
                return _unitIndex_ComboBox;
            }
        }

        void _unitIndex_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDataSource_WaveDataCurve();
        }
        

        /// <summary>
        /// SelectedIndex and the list come straight from the table. RowIndex takes
        /// CurrentUnitIndex, which is -1 when All Row is checked or no combo item is selected.
        /// </summary>
        void UpdateDataSource_WaveDataCurve()
        {              
            WaveDataCurveParam waveDataCurveParam = new WaveDataCurveParam();
            waveDataCurveParam.SelectedIndex = WaveDataEditTableControl.SelectedWaveData_Index;
            waveDataCurveParam.WaveData_List = WaveDataEditTableControl.WaveData_List;                                           

            WaveDataCurveParam_ALL waveDataCurveParam_ALL = new WaveDataCurveParam_ALL();
            waveDataCurveParam_ALL.WaveDataCurveParam = waveDataCurveParam;
            waveDataCurveParam_ALL.RowIndex = CurrentUnitIndex;       
           
            // Assigning the new wrapper is the hand-off to the curve control; a null
            // WaveAndMnDataCurveControl_ALL throws here.
            WaveAndMnDataCurveControl_ALL.WaveDataCurveParam_ALL = waveDataCurveParam_ALL;
        }

        public WaveDataEditTableControl WaveDataEditTableControl
        {
            get
            {
                if (_waveDataEditTableControl == null)
                {
                    _waveDataEditTableControl = new WaveDataEditTableControl();
                    // Subscribed once, at creation; table edits are one of two triggers for curve
                    // updates, the other being a change of combo selection.
                    _waveDataEditTableControl.Event_WaveData_Changed += _waveDataEditTableControl_Event_WaveData_Changed;
                   
                }
                return _waveDataEditTableControl;
            }
        }       

        void _waveDataEditTableControl_Event_WaveData_Changed(object sender, EventArgs e)
        {
            UpdateDataSource_WaveDataCurve();
        }

        public Button Read_Button
        {
            get
            {
                if (_read_Button == null)
                {
                    _read_Button = new Button();
                    _read_Button.Text = "Read";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_read_Button);
                    _read_Button.Click += _read_Button_Click;
                }
                return _read_Button;
            }
        }

        /// <summary>
        /// No head or unit check is made: the current head and CurrentUnitIndex (possibly -1) are
        /// passed as they stand, together with 6000 and IntPtr.Zero. A null result ends the call
        /// with no message and leaves the table unchanged. Otherwise the table receives a new List
        /// copy and a success tip is shown.
        /// </summary>
        void _read_Button_Click(object sender, EventArgs e)
        {            
            SWaveData[] waveData_Array = VelreViaDLL.ReadWave_OneUnit(HeadIndexControl.CurrentHeadIndex, CurrentUnitIndex, 6000, IntPtr.Zero);   
            if (waveData_Array == null)
            {
                return;
            }

            List<SWaveData> waveData_List = new List<SWaveData>();
            waveData_List.AddRange(waveData_Array);
            WaveDataEditTableControl.WaveData_List = waveData_List;

            MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Utility_1029__TransmitSuccess), "Tip");
        }

        public Button Write_Button
        {
            get
            {
                if (_write_Button == null)
                {
                    _write_Button = new Button();
                    _write_Button.Text = "Write";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_write_Button);
                    _write_Button.Click += _write_Button_Click;
                }
                return _write_Button;
            }
        }

        /// <summary>
        /// With a head and a single unit chosen, the table is written to that unit and only a true
        /// result is reported. Otherwise the dialog opens with the whole list and every head index,
        /// as long as the head list has entries. That happens, for example, when All Row is checked
        /// (CurrentUnitIndex is -1) or no head is selected. With no heads, nothing happens.
        /// </summary>
        void _write_Button_Click(object sender, EventArgs e)
        {
            if (HeadIndexControl.CurrentHeadIndex >= 0 && CurrentUnitIndex >= 0)   
            {
                bool b = VelreViaDLL.WriteWave_OneUnit(WaveDataEditTableControl.WaveData_List.ToArray(), HeadIndexControl.CurrentHeadIndex, CurrentUnitIndex);
                if (b) { MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Utility_1029__TransmitSuccess), "Tip"); }
            }
            else if (HeadIndexControl.HeadIndex_List.Count > 0)   
            {
                // The using block disposes the dialog once ShowDialog returns.
                using (Form_WaveData_IO f = new Form_WaveData_IO(EWaveDataIOMode.Write, WaveDataEditTableControl.WaveData_List, HeadIndexControl.HeadIndex_List))
                {
                    f.ShowDialog();  //模式窗口
                }
            }
        }

        /// <summary>
        /// Built once on first access; the grid is created with 6 and receives four controls in
        /// this order: All Row, the combo, Read, Write.
        /// </summary>
        public UserControl Control_1
        {
            get { 
                if (_control_1 == null)
                {
                    _control_1 = new UserControl();
                    GridLayout gridLayout = new GridLayout(_control_1, 6);
                    gridLayout.SetSpacing(4, 4);

                    new GridData(AllRow_CheckBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;
                    new GridData(UnitIndex_ComboBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;
                    new GridData(Read_Button, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;
                    new GridData(Write_Button, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false).Layout = gridLayout;

                    _control_1.Size = gridLayout.PreferredContainerSize;
                }
                return _control_1; 
            }
        }

        public WaveAndMnDataCurveControl_ALL WaveAndMnDataCurveControl_ALL 
        {
            get { return _waveAndMnDataCurveControl_ALL; }
            set { _waveAndMnDataCurveControl_ALL = value; }
        }

        /// <summary>
        /// Each non-null assignment adds another Event_HeadIndex_Changed handler and none is ever
        /// removed, so a repeated assignment runs the handler more than once per change.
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

        /// <summary>
        /// The enabled states are recomputed directly in the handler, while the combo refill goes
        /// through Update_RowIndexList_UIThread.
        /// </summary>
        void _headIndexControl_Event_HeadIndex_Changed(object sender, EventArgs e)
        {
            AllRow_CheckBox.Enabled = (HeadIndexControl.CurrentHeadIndex >= 0);
            UnitIndex_ComboBox.Enabled = (!AllRow_CheckBox.Checked) && (!(HeadIndexControl.CurrentHeadIndex < 0));

            Update_RowIndexList_UIThread();
        }

        /// <summary>
        /// Wraps Update_RowIndexList in a MethodInvoker and hands it, together with this control,
        /// to StaticHelper.BeginInvoke_Custom instead of calling it directly.
        /// </summary>
        void Update_RowIndexList_UIThread()
        {
            MethodInvoker mi = new MethodInvoker(delegate()
            {
                Update_RowIndexList();
            });
 
            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Clears first, so with no head, or a null array, the combo stays empty and
        /// CurrentUnitIndex returns -1. Each item keeps the row index as its value and shows the
        /// name found by mapping row index to unit id to unit name. For example, row 0 with unit id
        /// 5 displays the name for id 5 but yields 0.
        /// </summary>
        void Update_RowIndexList()
        {
            UnitIndex_ComboBox.Items.Clear();

            if (HeadIndexControl.CurrentHeadIndex < 0)
            {
                return;
            }

            int[] rowIndex_Array = GlobalConfigDLL.VelreVia_UnitIndexList_Get(HeadIndexControl.CurrentHeadIndex);
            if (rowIndex_Array != null)
            {
                // r stands for rowIndex.
                foreach(int r in rowIndex_Array)
                {
                    int unitId = GlobalConfigDLL.VelreVia_UnitId_Get(HeadIndexControl.CurrentHeadIndex, r);
                    string unitName = GlobalConfigDLL.Pattern_UnitId2UnitName(unitId);
                    Value_vs_DisplayName Value_vs_DisplayName = new Value_vs_DisplayName(r, unitName);
                    UnitIndex_ComboBox.Items.Add(Value_vs_DisplayName);
                }
            }            
        }

        /// <summary>
        /// Returns no entries without a head. With All Row unchecked it holds at most the selected
        /// row index. With All Row checked it holds every row index the configuration lists for the
        /// head.
        /// </summary>
        int[] UnitIndex_Array
        {
            get
            {
                List<int> unitIndex_List = new List<int>();
               
                if (HeadIndexControl.CurrentHeadIndex >= 0)   
                {                   
                    if (!AllRow_CheckBox.Checked)
                    {
                        if (CurrentUnitIndex >= 0)
                        {
                            unitIndex_List.Add(CurrentUnitIndex);
                        }
                    }
                    else
                    {
                        int[] u = GlobalConfigDLL.VelreVia_UnitIndexList_Get(HeadIndexControl.CurrentHeadIndex); 
                        unitIndex_List.AddRange(u);
                    }
                }

                return unitIndex_List.ToArray();
            }
        }

        /// <summary>
        /// Returns -1 when All Row is checked or nothing is selected. Otherwise it casts the
        /// selected item's Value to int, which holds because Update_RowIndexList stores int row
        /// indexes.
        /// </summary>
        int CurrentUnitIndex
        {
            get
            {
                if (!AllRow_CheckBox.Checked)
                {
                    if (UnitIndex_ComboBox.SelectedIndex >= 0)
                    {
                        return (int)((Value_vs_DisplayName)UnitIndex_ComboBox.SelectedItem).Value;                        
                    }
                }

                return -1;
            }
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
