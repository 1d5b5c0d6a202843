/*
 * Builds a WinForms panel for an ink-tray absorb operation: a millisecond duration field and a
 * group of check boxes, one for each colour code that GlobalConfigDLL.PurgeInk_ColorCodeList_Get
 * returns. The SAbsorbInkParam property converts between those controls and an SAbsorbInkParam.
 * The constructor lays out the controls, and building the colour group is what fills ControlList,
 * so SAbsorbInkParam depends on construction having finished. Each check box carries its
 * EColorCode in Tag, and that is the only link the property uses to map boxes to device indices in
 * either direction.
 */
using log4net;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public partial class PwcOperationControl_AbsorbInkOfTray : UserControl
    {
        private log4net.ILog _log;
        /// <summary>
        /// Created on first use; the getter's declaring type is this class, so the logger is named
        /// after it.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeString = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeString);
                }
                return _log;
            }
        }

        public PwcOperationControl_AbsorbInkOfTray()
        {
            InitializeComponent();

            // Runs after InitializeComponent has set font-based AutoScaleMode, so the global font
            // assigned here takes part in scaling.
            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The duration row uses spans 1 + 2 and the colour group uses span 3, matching the 3
            // passed to this layout.
            GridLayout gridLayout = new GridLayout(this, 3);
            gridLayout.SetSpacing(4, 4);

            new GridData(Duration_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = gridLayout };
            new GridData(Duration_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = gridLayout };

            new GridData(ColorGroupBox_Create(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 3, 1) { Layout = gridLayout };

            // The size comes from the grid's preferred size once every cell is added, so this line
            // must stay after the last GridData.
            this.Size = gridLayout.PreferredContainerSize;
        }

        private NumericUpDown _duration_Control;
        public int Duration_ms
        {
            // A truncating cast from the control's decimal; the 1000–60000 range keeps the result
            // well inside int.
            get { return (int)Duration_Control.Value; }
            set
            {
                // The value goes through StaticHelper.NumericUpDown_SetValue instead of a direct
                // Value assignment, so that helper decides what happens to an incoming duration
                // outside 1000–60000.
                StaticHelper.NumericUpDown_SetValue(Duration_Control, value);
            }
        }
        public NumericUpDown Duration_Control
        {
            get
            {
                if (_duration_Control == null)
                {
                    _duration_Control = new NumericUpDown();
                    _duration_Control.TextAlign = HorizontalAlignment.Center;
                    _duration_Control.Minimum = 1000;
                    _duration_Control.Maximum = 60000;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Control);
                }
                return _duration_Control;
            }
        }

        private Label _duration_Label;
        public Label Duration_Label
        {
            get
            {
                if (_duration_Label == null)
                {
                    _duration_Label = new Label();
                    _duration_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Time) + "(ms)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Label);
                }
                return _duration_Label;
            }
        }






        private GroupBox ColorGroupBox_Create()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<string> list = new List<string>();
            list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color));
            list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sheet));
            groupBox.Text = LanguageResource.StringConnect(list);
            GridLayout mixGridLayout_colorSelect = new GridLayout(groupBox, 1);
            mixGridLayout_colorSelect.SetSpacing(4, 4);
            mixGridLayout_colorSelect.SetMargins(8, 8, 8, 8);

            // A null list leaves both the group box and ControlList empty, so SAbsorbInkParam then
            // reports a combine value of 0.
            EColorCode[] colorCodeList = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (colorCodeList != null)
            {
                foreach (EColorCode colorCode in colorCodeList)
                {
                    CheckBox checkBox = new CheckBox();
                    // SAbsorbInkParam iterates this list; the method runs once from the
                    // constructor, and a second call would add a second set of boxes.
                    ControlList.Add(checkBox);
                    string display = GlobalConfigDLL.PurgeInk_DisplayName_Get(colorCode);
                    // Falls back to the enum name when no display name is configured for the
                    // colour.
                    if (string.IsNullOrEmpty(display)) checkBox.Text = colorCode.ToString();
                    else checkBox.Text = display;
                    // Tag keeps the colour code so SAbsorbInkParam can translate between this box
                    // and a control-device index.
                    checkBox.Tag = colorCode;
                    GlobalOption.Instance.SetFont_AdjustControlSize(checkBox);

                    new GridData(checkBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true) { Layout = mixGridLayout_colorSelect, };
                }
            }

            groupBox.ClientSize = mixGridLayout_colorSelect.PreferredContainerSize;
            return groupBox;
        }

        private List<CheckBox> _controlList;
        public List<CheckBox> ControlList
        {
            get
            {
                if (_controlList == null) { _controlList = new List<CheckBox>(); }
                return _controlList;
            }
        }

        public SAbsorbInkParam SAbsorbInkParam
        {
            get
            {
                // The combine value starts at 0 and adds ControlBottomDevice_Index_2_Value for the
                // device index of each checked colour, so it is a sum over the checked boxes; with
                // nothing checked it stays 0.
                SAbsorbInkParam param;
                param = new SAbsorbInkParam();
                param.duration_ms = Duration_ms;
                param.indexCombineValue = 0x00;
                foreach (CheckBox checkBox in ControlList)
                {
                    if (checkBox.Checked)
                    {
                        int index = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get((EColorCode)checkBox.Tag);
                        param.indexCombineValue += Command_CommonDLL.ControlBottomDevice_Index_2_Value(index);
                    }
                }
                return param;
            }
            set
            {
                Duration_ms = value.duration_ms;

                // Clearing first makes boxes whose colours are absent from the new combine value
                // end up unchecked instead of keeping their old state; a null index array leaves
                // every box cleared.
                foreach (CheckBox checkBox in ControlList) { checkBox.Checked = false; }
                int[] indexArr = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.indexCombineValue);
                if (indexArr != null)
                {
                    foreach (int index in indexArr)
                    {
                        // Each decoded index is mapped back to a colour code, and every box tagged
                        // with that code is checked; indices whose colour has no box change
                        // nothing.
                        EColorCode colorCode = GlobalConfigDLL.PurgeInk_ColorCode_Get(index);
                        foreach (CheckBox checkBox in ControlList)
                        {
                            if ((EColorCode)checkBox.Tag == colorCode) { checkBox.Checked = true; }
                        }
                    }
                }
            }
        }
    }
}
