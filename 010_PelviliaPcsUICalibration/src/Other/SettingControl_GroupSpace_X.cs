/*
 * Builds a group box of numeric fields for editing the X spacing between head groups. Each value
 * is read from the global head-layout configuration in millimetres, shown in the current length
 * unit, and written straight back on every edit. The constructor runs the designer setup and then
 * Initialize, which builds all rows once, so the rows reflect the group count at construction
 * time. Each row pairs a label naming the group pair with a NumericUpDown whose Tag carries the
 * group index, and that Tag is how the shared change handler knows which group to save.
 */
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration.Other
{
    public class SettingControl_GroupSpace_X : UserControl
    {
        private ILog _log = null;
        private IContainer components = null;

        public SettingControl_GroupSpace_X()
        {
            InitializeComponent();

            Initialize();
        }

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            this.Load += SettingControl_GroupSpace_Load;
            this.Disposed += SettingControl_GroupSpace_Disposed;

            // Runs after InitializeComponent has set AutoScaleMode.Font, so None wins and the
            // pixel sizes computed by the layout below are not rescaled by font.
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void SettingControl_GroupSpace_Disposed(object sender, EventArgs e)
        {
        }

        private void SettingControl_GroupSpace_Load(object sender, EventArgs e)
        {
        }

        private void Initialize_Layout()
        {
            GroupBox gBox = new GroupBox();
            gBox.Font = GlobalOption.Instance.Font;
            gBox.Text = LanguageResource.StringConnect(new List<string> {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space) }) + "(X)";

            // Each loop pass adds a label and then a numeric box, so with two columns every row
            // pairs one group's label with its field.
            GridLayout layout = new GridLayout(gBox, 2);
            layout.SetSpacing(4, 4);

            int groupCount = GlobalConfigDLL.ActualHeadLayout_GroupCount_Get();
            // Starts at 1, so group 0 gets no row and the labels name the distance from the first
            // group. For example, a group count of 3 gives rows for index 1 ("Group_1 - Group_2")
            // and index 2 ("Group_1 - Group_3"), and a count of 0 or 1 leaves the box empty.
            for (int groupIndex = 1; groupIndex < groupCount; groupIndex++)
            {
                new GridData(Label_Create(groupIndex), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;
                new GridData(NumericUpDown_Create(groupIndex), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;
            }

            // The group box's client area is sized to the layout, and then the control takes the
            // box's outer size, so the whole control wraps its rows including the box border.
            gBox.ClientSize = layout.PreferredContainerSize;
            this.Size = gBox.Size;
            this.Controls.Add(gBox);
        }

        private Label Label_Create(int groupIndex)
        {
            Label label = new Label();
            label.Text = "Dot Size";

            // Uses one-based group numbers, so groupIndex 2 reads as Group_1 - Group_3, and the
            // current unit abbreviation is appended.
            string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group) + "_1 - " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group) + "_" + (groupIndex + 1).ToString();
            label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(text);

            GlobalOption.Instance.SetFont_AdjustControlSize(label);

            return label;
        }

        private NumericUpDown NumericUpDown_Create(int groupIndex)
        {
            // Tag keeps the group index for control_ValueChanged. A converted value outside
            // -1000..1000 makes the Value assignment below throw.
            NumericUpDown upDown = new NumericUpDown()
            {
                Tag = groupIndex,
                DecimalPlaces = 4,
                Minimum = -1000,
                Maximum = 1000,
                TextAlign = HorizontalAlignment.Center
            };

            float value = LengthUnitHelper.Millimeter_2_CurrentUnitValue((float)GlobalConfigDLL.ActualHeadLayout_GroupSpace_mm_Get(groupIndex));
            upDown.Value = (decimal)value;
            // Subscribed only after the initial Value is set, so loading the stored spacing does
            // not immediately write it back.
            upDown.ValueChanged += control_ValueChanged;

            return upDown;
        }

        private void control_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = sender as NumericUpDown;

            // Converts from the display unit back to millimetres, the unit the configuration
            // stores, and then saves only the group named by the Tag.
            float value = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)upDown.Value);

            GlobalConfigDLL.ActualHeadLayout_GroupSpace_mm_Set((int)upDown.Tag, (double)value);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">为 true 则释放托管资源和非托管资源；为 false 则仅释放非托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
