/*
 * Builds a group box of numeric fields for editing the X spacing between heads within each head
 * group. Only groups with more than one head get a row. Values come from the global head-layout
 * configuration in millimetres, are shown in the current length unit, and are saved back on every
 * change. All rows are built once in the constructor through Initialize. Each NumericUpDown
 * carries its group index in Tag, which the shared change handler uses to pick the group to write.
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
    public class SettingControl_HeadSpace_X : UserControl
    {
        private ILog _log = null;
        private IContainer components = null;

        public SettingControl_HeadSpace_X()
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
            this.Load += SettingControl_HeadSpace_Load;
            this.Disposed += SettingControl_HeadSpace_Disposed;

            // Overrides the Font mode set in InitializeComponent, which ran first, so the layout's
            // computed sizes stay as they are.
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void SettingControl_HeadSpace_Disposed(object sender, EventArgs e)
        {
        }

        private void SettingControl_HeadSpace_Load(object sender, EventArgs e)
        {
        }

        private void Initialize_Layout()
        {
            GroupBox gBox = new GroupBox();
            gBox.Font = GlobalOption.Instance.Font;
            gBox.Text = LanguageResource.StringConnect(new List<string> {
              FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space) }) + "(X)";

            // Label and numeric box are added in pairs, so each of the two columns holds one kind
            // of control and every row is one group.
            GridLayout layout = new GridLayout(gBox, 2);
            layout.SetSpacing(4, 4);

            int groupCount = GlobalConfigDLL.ActualHeadLayout_GroupCount_Get();
            // Unlike the group spacing, every group from index 0 is examined, but a group with a
            // head count of 0 or 1 has no spacing between heads and gets no row. For example, head
            // counts {2, 1, 3} produce rows for Group_1 and Group_3 only.
            for (int groupIndex = 0; groupIndex < groupCount; groupIndex++)
            {
                int headCount = GlobalConfigDLL.ActualHeadLayout_HeadCount_Get(groupIndex);
                if (headCount <= 1)
                {
                    continue;
                }

                new GridData(Label_Create(groupIndex), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;
                new GridData(NumericUpDown_Create(groupIndex), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = layout;
            }

            // Sizes the box to the rows and the control to the box, so the control's outer size
            // matches the number of groups shown.
            gBox.ClientSize = layout.PreferredContainerSize;
            this.Size = gBox.Size;
            this.Controls.Add(gBox);
        }

        private NumericUpDown NumericUpDown_Create(int groupIndex)
        {
            // The group index in Tag is what the handler passes to the setter. A stored spacing
            // that converts outside -1000..1000 makes the Value assignment below throw.
            NumericUpDown upDown = new NumericUpDown()
            {
                Tag = groupIndex,
                DecimalPlaces = 4,
                Minimum = -1000,
                Maximum = 1000,
                TextAlign = HorizontalAlignment.Center
            };

            float value = LengthUnitHelper.Millimeter_2_CurrentUnitValue((float)GlobalConfigDLL.ActualHeadLayout_HeadSpace_mm_Get(groupIndex));
            upDown.Value = (decimal)value;
            // Attached after the initial value is loaded, so building the control does not write
            // the configuration.
            upDown.ValueChanged += control_ValueChanged;

            return upDown;
        }

        private void control_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = sender as NumericUpDown;

            // The display value is converted back to millimetres before saving the head spacing of
            // the one group in Tag.
            float value = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)upDown.Value);

            GlobalConfigDLL.ActualHeadLayout_HeadSpace_mm_Set((int)upDown.Tag, (double)value);
        }

        private Label Label_Create(int groupIndex)
        {
            Label label = new Label();
            label.Text = "Dot Size";

            // The label shows the one-based group number, so groupIndex 0 reads as Group_1,
            // followed by the current unit abbreviation.
            string text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Group) + "_" + (groupIndex + 1).ToString();
            label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(text);

            GlobalOption.Instance.SetFont_AdjustControlSize(label);

            return label;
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
