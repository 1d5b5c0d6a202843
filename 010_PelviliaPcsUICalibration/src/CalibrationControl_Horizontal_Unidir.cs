/*
 * Builds a WinForms panel for one direction of horizontal calibration, either left-to-right or
 * right-to-left, and rejects the bidirectional type. Every unit in each color row of HorizonData
 * gets a checkbox label, a numeric entry box and a small button, and each of these carries the
 * unit in its Tag. The labels show the value stored in GlobalConfigDLL under a key built from the
 * current horizontal parameters. The entry boxes are written back through Apply and then reset to
 * zero by a refresh posted to the UI thread. Printing first applies the entries, then stores the
 * direction and the checked unit ids, and finally queues a horizontal pattern print.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Calibration;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Calibration.Horizontal;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

using System.Reflection;


namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class CalibrationControl_Horizontal_Unidir : UserControl
    {
        /// <summary>
        /// Created on first use by the log property, not in the constructor.
        /// </summary>
        private ILog _log;

        private CheckBox _selectAll_CheckBox;

        private CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;

        /// <summary>
        /// One box per unit, in layout order, each tagged with its HorizonData_Unit; Apply, the
        /// whole-head button and ValueControl_Get all walk this list.
        /// </summary>
        private List<NumericUpDown> _valueControlList;
        /// <summary>
        /// Typed as Control but holds only CheckBoxes, because Update_Config_2_UI, the select-all
        /// handler and Notify_SelectedUnitIdList each cast every item to CheckBox.
        /// </summary>
        private List<Control> _labelControlList;
        private HorizontalSettingControl _horizontalSettingControl;

        /// <summary>
        /// Selects which stored field is shown and written; Bidirection makes CreateCenterControl
        /// throw while the layout is built.
        /// </summary>
        private ECaliHorizonSubType _caliHorizonSubType = ECaliHorizonSubType.Left2Right;
        /// <summary>
        /// Supplies the color rows, their units and BaseDraw_UnitId, which marks the unit whose
        /// controls are disabled.
        /// </summary>
        private HorizonData _horizonData;

        #region general
        /// <summary>
        /// HorizonData and the sub type must be assigned before Initialize, because building the
        /// layout reads both; assigning HorizontalSettingControl subscribes to its event, so a null
        /// settingControl throws here.
        /// </summary>
        public CalibrationControl_Horizontal_Unidir(HorizonData horizonData, ECaliHorizonSubType caliHorizonSubType, HorizontalSettingControl settingControl)
        {
            InitializeComponent();

            HorizonData = horizonData;
            CaliHorizonSubType = caliHorizonSubType;
            HorizontalSettingControl = settingControl;

            Initialize();
        }

        /// <summary>
        /// Names the logger after the declaring type, which is found by reflection on the first
        /// access and cached in _log.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string currentClassName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(currentClassName);
                }
                return _log;
            }
        }

        /// <summary>
        /// Hooks Load and Disposed, applies the global font with automatic scaling turned off, and
        /// then builds every child control once.
        /// </summary>
        private void Initialize()
        {
            Load += CalibrationControl_Horizontal_Load;
            this.Disposed += CalibrationControl_Horizontal_Disposed;

            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();

        }

        /// <summary>
        /// Removes the two handlers that Initialize added.
        /// </summary>
        void CalibrationControl_Horizontal_Disposed(object sender, EventArgs e)
        {
            Load -= CalibrationControl_Horizontal_Load;
            this.Disposed -= CalibrationControl_Horizontal_Disposed;
        }

        /// <summary>
        /// The labels keep placeholder text until this first refresh fills in the stored values.
        /// </summary>
        void CalibrationControl_Horizontal_Load(object sender, EventArgs e)
        {
            Update_Config_2_UI_UIThread();
        }
        #endregion

        #region 
        /// <summary>
        /// Queries the horizontal parameters anew on each access and turns speedMode into a speed
        /// value; the resulting key chooses which stored calibration set is read or updated, so
        /// callers take one copy per operation.
        /// </summary>
        SHorizonCaliInfo_Key HorizonCaliInfo_Key
        {
            get
            {
                SCaliParam_Horizontal caliParam_Horizontal = new SCaliParam_Horizontal();
                GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref caliParam_Horizontal);

                return new SHorizonCaliInfo_Key()
                {
                    xResolution = caliParam_Horizontal.xResolution,
                    speed = GlobalConfigDLL.SpeedValue_Selected_Get(caliParam_Horizontal.speedMode),
                    waveformMode = caliParam_Horizontal.waveformMode,
                };
            }
        }
        #endregion

        #region Update_Config_2_UI
        /// <summary>
        /// The refresh is posted through BeginInvoke_Custom and runs later on the UI thread, so
        /// after Apply the labels update and the boxes clear asynchronously.
        /// </summary>
        public void Update_Config_2_UI_UIThread()
        {
            MethodInvoker method = delegate()
            {
                Update_Config_2_UI();
            };

            this.BeginInvoke_Custom(method);
        }

        /// <summary>
        /// Each label is rebuilt as the unit name, the stored value for the active direction and "
        /// +". For example, a unit named K1 with a stored left2Right of 12 shows "K1 12 +". Each
        /// entry box is then zeroed.
        /// </summary>
        void Update_Config_2_UI()
        {
            SHorizonCaliInfo_Key key = HorizonCaliInfo_Key;

            foreach (CheckBox labelControl in LabelControlList)
            {
                // Assumes every label's Tag is a HorizonData_Unit, as LabelControl_Create sets it.
                HorizonData_Unit horizonData_Unit = labelControl.Tag as HorizonData_Unit;

                SHorizonCaliInfo_Unit tpmUnit = new SHorizonCaliInfo_Unit();
                tpmUnit.unitId = horizonData_Unit.UnitId;

                GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref key, ref tpmUnit);

                string labelText = horizonData_Unit.UnitName + " ";

                if (CaliHorizonSubType == ECaliHorizonSubType.Left2Right)
                {
                    labelText += tpmUnit.left2Right;
                }
                else
                {
                    labelText += tpmUnit.right2Left;
                }
                labelText += " +";

                labelControl.Text = labelText;
            }
           
            foreach (NumericUpDown numericUpDown in ValueControlList)
            {
                numericUpDown.Value = 0;
            }
        }
        #endregion

        #region Apply
        /// <summary>
        /// Sends each box's value for the active direction and 0 for the other. The first failed
        /// update throws CustomApplicationException, and units written before it stay written. The
        /// method returns true only when it completes; failure is reported by the exception.
        /// </summary>
        private bool Apply()
        {
            SHorizonCaliInfo_Key key = HorizonCaliInfo_Key;
            foreach (NumericUpDown valueControl in ValueControlList)
            {
                HorizonData_Unit horizonData_Unit = valueControl.Tag as HorizonData_Unit;
                int left2Right = 0;
                int right2Left = 0;

                if (CaliHorizonSubType == ECaliHorizonSubType.Left2Right)
                {
                    // The cast drops any fractional part of the box value.
                    left2Right = (int) valueControl.Value;
                }
                else
                {
                    right2Left = (int)valueControl.Value;
                }

                bool ret1 = GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Update_ByUnitId(ref key, horizonData_Unit.UnitId, left2Right, right2Left);
                if (!ret1)
                {
                    throw new CustomApplicationException("GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Update_ByUnitId(...)");
                }
            }

            Update_Config_2_UI_UIThread();

            return true;
        }
        #endregion

        #region Initialize_Layout
        /// <summary>
        /// Builds a single-column grid with the unit rows above the bottom bar, then sizes the
        /// control to the grid's preferred size.
        /// </summary>
        void Initialize_Layout()
        {
            this.Controls.Clear();

            GridLayout mainGridLayout = new GridLayout(this, 1);
            mainGridLayout.SetSpacing(10, 10);
            new GridData(CreateCenterControl(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = mainGridLayout;
            new GridData(CreateBottomControl(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = mainGridLayout;

            this.Size = mainGridLayout.PreferredContainerSize;

        }

        /// <summary>
        /// Uses two columns: the select-all box on the left and the Apply/Print buttons filling the
        /// rest on the right.
        /// </summary>
        UserControl CreateBottomControl()
        {
            UserControl userControl = new UserControl();

            GridLayout gridLayout = new GridLayout(userControl, 2);
            
            new GridData(SelectAll_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            userControl.Size = gridLayout.PreferredContainerSize;

            return userControl;
        }

        /// <summary>
        /// Created on first access with localized text. It starts checked, which matches the
        /// initial checked state of every enabled label.
        /// </summary>
        public CheckBox SelectAll_CheckBox
        {
            get
            {
                if (_selectAll_CheckBox == null)
                {
                    _selectAll_CheckBox = new CheckBox();

                    List<string> sl = new List<string>();
                    sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.All));
                    _selectAll_CheckBox.Text = LanguageResource.StringConnect(sl);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_selectAll_CheckBox);


                    _selectAll_CheckBox.Checked = true;
                    _selectAll_CheckBox.CheckedChanged += _selectAll_CheckBox_CheckedChanged;
                }
                return _selectAll_CheckBox;
            }
        }

        /// <summary>
        /// Only enabled labels follow the select-all box, so the base-draw unit's disabled label
        /// keeps its unchecked state.
        /// </summary>
        void _selectAll_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CheckBox labelControl in LabelControlList)
            {
                if (labelControl.Enabled)
                {
                    labelControl.Checked = SelectAll_CheckBox.Checked;
                }
            }
        }

        /// <summary>
        /// Created on first access; its Apply, Apply+Print and Print buttons are wired to the three
        /// handlers below.
        /// </summary>
        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get
            {
                if (_calibrationApplyPrintButtonControl == null)
                {
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);

                    _calibrationApplyPrintButtonControl.Button_Apply.Click += Button_Apply_Click;
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += Button_ApplyPrint_Click;
                    _calibrationApplyPrintButtonControl.Button_Print.Click += Button_Print_Click;
                }
                return _calibrationApplyPrintButtonControl;
            }
        }

        /// <summary>
        /// Applies the entries before printing, so the pattern uses the just-written values. Only
        /// CustomApplicationException is caught and shown; other exceptions propagate.
        /// </summary>
        void Button_Print_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();


                Print();
            }
            catch (CustomApplicationException ex1)
            {
                log.Error(ex1);
                System.Windows.Forms.MessageBox.Show(this, ex1.Message, "Tip");
            }
        }

        /// <summary>
        /// Does the same steps as the Print button handler: Apply, then Print.
        /// </summary>
        void Button_ApplyPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();


                Print();
            }
            catch (CustomApplicationException ex1)
            {
                log.Error(ex1);
                System.Windows.Forms.MessageBox.Show(this, ex1.Message, "Tip");
            }
        }

        /// <summary>
        /// Only writes the entries and refreshes; nothing is printed.
        /// </summary>
        void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (CustomApplicationException ex1)
            {
                log.Error(ex1);
                System.Windows.Forms.MessageBox.Show(this, ex1.Message, "Tip");
            }
        }


        #endregion

        #region Print

        /// <summary>
        /// Writes the active direction into the stored horizontal parameters and checks that the
        /// pattern configuration can be read; the value read is not used further. It then publishes
        /// the checked unit ids, which throws when none are checked, so Print never queues anything
        /// in that case.
        /// </summary>
        void PrepareParam()
        {
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            param.type = CaliHorizonSubType;
            GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param);


            SCaliPatternConfig caliPatternConfig = new SCaliPatternConfig();
            bool ret1 = GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref caliPatternConfig);
            if (!ret1)
            {
                throw new CustomApplicationException("GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }


            Notify_SelectedUnitIdList();
        }

        /// <summary>
        /// PrepareParam must succeed first; any exception it throws stops the print from being
        /// queued.
        /// </summary>
        void Print()
        {
            PrepareParam();

            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Horizontal);
        }

        #endregion

        #region Notify_SelectedUnitIdList
        /// <summary>
        /// Collects the unit ids of the checked labels in layout order and passes them to the
        /// library as an array.
        /// </summary>
        void Notify_SelectedUnitIdList()
        {
            List<int> selectedList = new List<int>();
            foreach (CheckBox labelControl in LabelControlList)
            {
                if (labelControl.Checked)
                {
                    selectedList.Add(((HorizonData_Unit)labelControl.Tag).UnitId);
                }
            }

            // With nothing checked this throws instead of sending an empty list.
            if (selectedList.Count <= 0)
            {
                throw new CustomApplicationException("Please select one item at least before print.");
            }

            GlobalConfigDLL.CaliConfig_Horizon_SelectedUnitIdList_Set(selectedList.ToArray());
        }
        #endregion


        #region 
        /// <summary>
        /// Stacks one row per color vertically and sizes the container to fit them.
        /// </summary>
        Control CreateCenterControl()
        {
            // Only the two single-direction types can be laid out.
            if (CaliHorizonSubType == ECaliHorizonSubType.Bidirection)
            {
                throw new CustomApplicationException("CaliHorizonSubType == ECaliHorizonSubType.Bidirection");
            }

            UserControl topUserControl = new UserControl();

            topUserControl.Font = GlobalOption.Instance.Font;
            topUserControl.AutoScaleMode = AutoScaleMode.None;


            RowLayout rowLayout = new RowLayout(topUserControl, Orientation.Vertical);
            rowLayout.SetSpacing(10, 10);

            foreach (HorizonData_Color horizonData_Color in HorizonData.List_HorizonData_Color)
            {
                new RowData(CreateOneLineControl(horizonData_Color)).Layout = rowLayout;
            }

            topUserControl.Size = rowLayout.PreferredContainerSize;


            return topUserControl;
        }

        /// <summary>
        /// A four-column grid, so a color with more than four units wraps into further rows.
        /// </summary>
        Control CreateOneLineControl(HorizonData_Color horizonData_Color)
        {
            UserControl userControl = new UserControl();


            GridLayout gridLayout = new GridLayout(userControl, 4);
            gridLayout.SetSpacing(16, 4);

            foreach (HorizonData_Unit horizonData_Unit in horizonData_Color.List_HorizonData_Unit)
            {
                new GridData(CreateOneUnitControl(horizonData_Unit)).Layout = gridLayout;
            }

            userControl.Size = gridLayout.PreferredContainerSize;

            return userControl;
        }


        /// <summary>
        /// Compares case-insensitively with the configured base color name and returns false when
        /// no name is configured.
        /// </summary>
        bool IsBaseColorName(String colorName)
        {
            colorName = colorName.ToLower();
            if (CalibrationGlobalConfig_Serialize.Instance.BaseColorName_Horizontal == null)
            {
                return false;
            }
            return colorName == CalibrationGlobalConfig_Serialize.Instance.BaseColorName_Horizontal.ToLower();
        }

        /// <summary>
        /// The base-draw unit's label starts unchecked and disabled, so it is left out of the
        /// selection sent before printing. The initial text is in place when
        /// SetFont_AdjustControlSize runs and is replaced by Update_Config_2_UI.
        /// </summary>
        Control LabelControl_Create(HorizonData_Unit horizonData_Unit)
        {
            CheckBox label = new CheckBox();
            LabelControlList.Add(label);

            label.Tag = horizonData_Unit;

            label.Checked = horizonData_Unit.UnitId != HorizonData.BaseDraw_UnitId;
            label.Enabled = horizonData_Unit.UnitId != HorizonData.BaseDraw_UnitId;
            label.Text = "Sp49-9 9 +";
            GlobalOption.Instance.SetFont_AdjustControlSize(label);

            return label;
        }
        /// <summary>
        /// Entries range from -9999 to 9999, and the base-draw unit's box is disabled.
        /// </summary>
        Control ValueControl_Create(HorizonData_Unit horizonData_Unit)
        {
            NumericUpDown valueControl = new NumericUpDown();
            ValueControlList.Add(valueControl);

            valueControl.Tag = horizonData_Unit;

            valueControl.Enabled = horizonData_Unit.UnitId != HorizonData.BaseDraw_UnitId;
            valueControl.Minimum = -9999;
            valueControl.Maximum = 9999;
            valueControl.TextAlign = HorizontalAlignment.Center;
            GlobalOption.Instance.SetFont_AdjustControlSize(valueControl);

            return valueControl;
        }

        /// <summary>
        /// Matches the Tag by reference and throws, using the method name as the message, when no
        /// box carries that unit.
        /// </summary>
        NumericUpDown ValueControl_Get(HorizonData_Unit horizonData_Unit)
        {
            foreach (NumericUpDown numericUpDown in ValueControlList)
            {
                if (numericUpDown.Tag == horizonData_Unit)
                {
                    return numericUpDown;
                }
            }
            throw new CustomApplicationException(MethodInfo.GetCurrentMethod().Name);
        }
        #endregion


        /// <summary>
        /// Adds a narrow button tagged with its unit; the tooltip joins five localized strings that
        /// describe apply-to-whole-head.
        /// </summary>
        public Button Button_ApplyValue2WholeHead_Create(HorizonData_Unit horizonData_Unit)
        {
            Button button = new Button();

            button.Tag = horizonData_Unit;

            button.Text = "..";
            button.Width = 30;

            button.Click += _button_ApplyValue2WholeHead_Click;

            List<string> sl = new List<string>();
            sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_Apply_value_2_whole_Head));
            sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_should_be_the_first_unit_in_the_Head));
            sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_then_take_effect));
            sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_if___appear));
            sl.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_mean_disable));
             ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(button, LanguageResource.StringConnect(sl));

            return button;
        }
        /// <summary>
        /// If Can_ApplyValue2WholeHead refuses the unit, the button disables itself. Otherwise base
        /// = the unit's stored value + its entry, and every unit in the same group and head,
        /// including this one, gets entry = base − its own stored value. For example, stored 10 and
        /// entry 3 give base 13, so a unit stored at 20 gets −7 and this unit keeps 3. A result
        /// outside ±9999 makes the NumericUpDown Value setter throw.
        /// </summary>
        void _button_ApplyValue2WholeHead_Click(object sender, EventArgs e)
        {
            HorizonData_Unit horizonData_Unit = (sender as Control).Tag as HorizonData_Unit;

            if (!Can_ApplyValue2WholeHead(horizonData_Unit))
            {
                (sender as Control).Enabled = false;
                return;
            }
                

            // get base value
            SHorizonCaliInfo_Key key = HorizonCaliInfo_Key;
            SHorizonCaliInfo_Unit tpmUnit = new SHorizonCaliInfo_Unit();
            tpmUnit.unitId = horizonData_Unit.UnitId;

            GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref key, ref tpmUnit);

            // Reads the stored field that matches the active direction.
            int baseValue = CaliHorizonSubType == ECaliHorizonSubType.Left2Right ? tpmUnit.left2Right : tpmUnit.right2Left;
            baseValue += (int)ValueControl_Get(horizonData_Unit).Value;

            // apply to whole head
            foreach (NumericUpDown valueControl in ValueControlList)
            {
                HorizonData_Unit tpmHorizonData_Unit = valueControl.Tag as HorizonData_Unit;
                // A unit belongs to the head when both its groupIndex and its headIndex match
                // those of the clicked unit.
                if (tpmHorizonData_Unit.ActualHeadLayoutInfo_Unit.groupIndex == horizonData_Unit.ActualHeadLayoutInfo_Unit.groupIndex
                    && tpmHorizonData_Unit.ActualHeadLayoutInfo_Unit.headIndex == horizonData_Unit.ActualHeadLayoutInfo_Unit.headIndex)
                {
                    SHorizonCaliInfo_Unit tpmUnit1 = new SHorizonCaliInfo_Unit();
                    tpmUnit1.unitId = tpmHorizonData_Unit.UnitId;

                    GlobalConfigDLL.CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref key, ref tpmUnit1);

                    int tpmValue = baseValue;
                    tpmValue -= CaliHorizonSubType == ECaliHorizonSubType.Left2Right ? tpmUnit1.left2Right : tpmUnit1.right2Left;

                    valueControl.Value = tpmValue;
                }
            }


        }

        /// <summary>
        /// When the unit shares its group and head with the base-draw unit, it is allowed only if
        /// it is that same unit, with a matching unitIndex; a unit on any other head is always
        /// allowed.
        /// </summary>
        bool Can_ApplyValue2WholeHead(HorizonData_Unit horizonData_Unit)
        {
            bool ret = false;
            // Looks up the layout position of the base-draw unit by its id.
            SActualHeadLayoutInfo_Unit baseDrawHeadLayoutInfo = GlobalConfigDLL.ActualHeadLayout_UnitInfo_Get(HorizonData.BaseDraw_UnitId);
            if (baseDrawHeadLayoutInfo.groupIndex == horizonData_Unit.ActualHeadLayoutInfo_Unit.groupIndex
                && baseDrawHeadLayoutInfo.headIndex == horizonData_Unit.ActualHeadLayoutInfo_Unit.headIndex)
            {
                ret = baseDrawHeadLayoutInfo.unitIndex == horizonData_Unit.ActualHeadLayoutInfo_Unit.unitIndex;
            }
            else
            {
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// Three cells in one row with no spacing or margins: the checkbox label, the entry box and
        /// the whole-head button.
        /// </summary>
        Control CreateOneUnitControl(HorizonData_Unit horizonData_Unit)
        {
            UserControl userControl = new UserControl();
            GridLayout gridLayout = new GridLayout(userControl, 3);
            gridLayout.SetSpacing(0, 0);
            gridLayout.SetMargins(0, 0, 0, 0);
            new GridData(LabelControl_Create(horizonData_Unit), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gridLayout;
            new GridData(ValueControl_Create(horizonData_Unit)).Layout = gridLayout;
            new GridData(Button_ApplyValue2WholeHead_Create(horizonData_Unit), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = gridLayout;

            userControl.Size = gridLayout.PreferredContainerSize;

            return userControl;
        }

        #region other
        /// <summary>
        /// Created empty on first access; ValueControl_Create fills it while the layout is built.
        /// </summary>
        public List<NumericUpDown> ValueControlList
        {
            get
            {
                if (_valueControlList == null)
                {
                    _valueControlList = new List<NumericUpDown>();
                }
                return _valueControlList;
            }
        }

        /// <summary>
        /// Created empty on first access; LabelControl_Create fills it while the layout is built.
        /// </summary>
        public List<Control> LabelControlList
        {
            get
            {
                if (_labelControlList == null)
                {
                    _labelControlList = new List<Control>();
                }
                return _labelControlList;
            }
        }

        /// <summary>
        /// The setter subscribes to the setting-changed event each time a value is assigned.
        /// </summary>
        public HorizontalSettingControl HorizontalSettingControl
        {
            get { return _horizontalSettingControl; }
            set
            {
                _horizontalSettingControl = value;
                _horizontalSettingControl.Event_SettingChanged += _horizontalSettingControl_Event_SettingChanged;
            }
        }

        /// <summary>
        /// The calibration key depends on the current horizontal parameters, so the labels are
        /// reread whenever those settings change.
        /// </summary>
        void _horizontalSettingControl_Event_SettingChanged(object sender, EventArgs e)
        {
            Update_Config_2_UI_UIThread();
        }

        /// <summary>
        /// Set only by the constructor; the layout is built for this value and is not rebuilt
        /// later.
        /// </summary>
        private ECaliHorizonSubType CaliHorizonSubType
        {
            get { return _caliHorizonSubType; }
            set { _caliHorizonSubType = value; }
        }

        /// <summary>
        /// Read during layout and by the whole-head check for BaseDraw_UnitId.
        /// </summary>
        public HorizonData HorizonData
        {
            get { return _horizonData; }
            set { _horizonData = value; }
        }
        #endregion
    }
}
