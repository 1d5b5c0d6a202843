/*
 * Edits the settings for absorbing ink through the print heads: a tray height in pulses, a
 * duration in milliseconds, and the ink colors to include, chosen with check boxes. The
 * constructor builds the layout. It adds two label/value rows in a three-column grid, then a group
 * box with one check box per color reported by GlobalConfigDLL. The SAbsorbInkOfHeadParam property
 * converts in both directions. Reading it adds up a device value for each checked color. Writing
 * it clears every box, then checks the colors decoded from the combined value. The child controls
 * are created lazily by their property getters, so the layout code and later reads share the same
 * instances.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;


namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class PwcOperationControl_AbsorbInkOfHead : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static logger cache shared by all instances; it is filled on the first read of the log
        /// property.
        /// </summary>
        private static log4net.ILog _log;
        /// <summary>
        /// Color check boxes in creation order. Each one's Tag holds its EColorCode, which the
        /// parameter property casts back.
        /// </summary>
        private List<CheckBox> _controlList;
        private Label _height_Label;
        private NumericUpDown _height_Control;
        private NumericUpDown _duration_Control;
        private Label _duration_Label;

        private IContainer components;

        public PwcOperationControl_AbsorbInkOfHead()
        {
            // InitializeComponent runs first so that components and AutoScaleMode are set before
            // Initialize applies the global font and builds the layout.
            this.InitializeComponent();
            Initialize();
        }

        private static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #region Initialize

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // In a three-column grid, each label takes one column and its value control takes two,
            // so every pair fills exactly one row. The color group box spans all three columns on
            // its own row.
            GridLayout gridLayout = new GridLayout(this, 3);
            gridLayout.SetSpacing(4, 4);

            new GridData(Height_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;
            new GridData(Height_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;

            new GridData(Duration_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout;
            new GridData(Duration_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;

            new GridData(ColorGroupBox_Create(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 3, 1).Layout = gridLayout;

            // The size is taken only after every cell has been added, so it covers all rows.
            this.Size = gridLayout.PreferredContainerSize;
        }

        private GroupBox ColorGroupBox_Create()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<string> text = new List<string>();
            text.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink));
            text.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head));
            // The title joins the localized words for ink and head.
            groupBox.Text = LanguageResource.StringConnect(text);

            GridLayout gridLayout = new GridLayout(groupBox, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8,8,8,8);

            // If the list is null, no check boxes are added and the group box is sized only from
            // its margins.
            EColorCode[] colorCodeS = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (colorCodeS != null)
            {
                foreach (EColorCode color in colorCodeS)
                {
                    CheckBox checkBox = new CheckBox();
                    // Registering the box here is what makes the parameter property see it.
                    // Calling this method a second time would add duplicate boxes to the same
                    // list.
                    ControlList.Add(checkBox);
                    string displayName = GlobalConfigDLL.PurgeInk_DisplayName_Get(color);
                    // Falls back to the enum name when no display name is configured, whether it
                    // is null or empty.
                    if (string.IsNullOrEmpty(displayName))
                    {
                        checkBox.Text = color.ToString();
                    }
                    else
                    {
                        checkBox.Text = displayName;
                    }
                    // The parameter getter and setter both cast Tag to EColorCode, so every box in
                    // ControlList must carry one.
                    checkBox.Tag = color;
                    GlobalOption.Instance.SetFont_AdjustControlSize(checkBox);
                    new GridData(checkBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true).Layout = gridLayout;
                }
            }

            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            return groupBox;
        }

        #endregion

        #region 控件

        public List<CheckBox> ControlList
        {
            get
            {
                if (_controlList == null)
                {
                    _controlList = new List<CheckBox>();
                }
                return _controlList;
            }
        }

        #region 吸射墨参数

        public SAbsorbInkOfHeadParam SAbsorbInkOfHeadParam
        {
            get
            {
                // Each read builds a new struct from the current control values.
                SAbsorbInkOfHeadParam param = new SAbsorbInkOfHeadParam();
                // Starts at zero so that only checked colors contribute; with nothing checked, the
                // combined value stays 0.
                param.absorbInkParam.indexCombineValue = 0;
                foreach (CheckBox checkbox in this.ControlList)
                {
                    if (checkbox.Checked)
                    {
                        // Each checked color is mapped to a device index and then to a per-device
                        // value, and these values are summed. Suppose the checked colors map to
                        // indices whose values are a and b; the result is a + b. The setter
                        // depends on ControlBottomDevice_CombineValue_2_Index splitting such a sum
                        // back into indices.
                        int index = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get((EColorCode)checkbox.Tag);
                        param.absorbInkParam.indexCombineValue += Command_CommonDLL.ControlBottomDevice_Index_2_Value(index);
                    }
                }

                param.inkTrayHeight_pulse = this.HeightOfTray_pulse;

                param.absorbInkParam.duration_ms = this.Duration_ms;

                return param;
            }
            set
            {
                // Height and duration go through StaticHelper.NumericUpDown_SetValue, not by
                // assigning Value directly.
                this.HeightOfTray_pulse = value.inkTrayHeight_pulse;

                this.Duration_ms = value.absorbInkParam.duration_ms;

                foreach (CheckBox checkBox in this.ControlList)
                {
                    // Every box is cleared first so that colors absent from the incoming value end
                    // up unchecked.
                    checkBox.Checked = false;
                }
                int[] indexs = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.absorbInkParam.indexCombineValue);
                // A null index array leaves all boxes unchecked.
                if (indexs != null)
                {
                    foreach (int index in indexs)
                    {
                        EColorCode color = GlobalConfigDLL.PurgeInk_ColorCode_Get(index);
                        // Every box whose tag matches the decoded color is checked. A decoded
                        // color with no box is simply ignored.
                        foreach (CheckBox checkBox in this.ControlList)
                        {
                            if ((EColorCode)checkBox.Tag == color)
                            {
                                checkBox.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        public Label Height_Label
        {
            get
            {
                if (_height_Label == null)
                {
                    _height_Label = new Label();
                    _height_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_height_Label);
                }
                return _height_Label;
            }
        }

        public NumericUpDown Height_Control
        {
            get
            {
                if (_height_Control == null)
                {
                    _height_Control = new NumericUpDown();
                    _height_Control.TextAlign = HorizontalAlignment.Center;
                    // The height range is 0 to 99999 pulses, so the cast to uint in
                    // HeightOfTray_pulse never sees a negative value.
                    _height_Control.Minimum = (decimal)0;
                    _height_Control.Maximum = (decimal)99999;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_height_Control);
                }
                return _height_Control;
            }
        }

        public uint HeightOfTray_pulse
        {
            get
            {
                // The decimal Value is cast to uint. The range above keeps it within bounds for
                // the cast.
                return (uint)this.Height_Control.Value;
            }
            set
            {
                StaticHelper.NumericUpDown_SetValue(this.Height_Control, (decimal)value);
            }
        }

        #endregion

        #region 吸墨时长

        public int Duration_ms
        {
            get
            {
                // The decimal Value is cast to int. The 100 to 60000 range set on Duration_Control
                // fits easily.
                return (int)this.Duration_Control.Value;
            }
            set
            {
                StaticHelper.NumericUpDown_SetValue(this.Duration_Control, (decimal)value);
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
                    // The duration range is 100 to 60000 ms, so a selected duration is never below
                    // 100 ms.
                    _duration_Control.Minimum = (decimal)100;
                    _duration_Control.Maximum = (decimal)60000;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Control);
                }
                return _duration_Control;
            }
        }   

        public Label Duration_Label
        {
            get
            {
                if (_duration_Label == null)
                {
                    _duration_Label = new Label();
                    // The unit "(ms)" is appended to the localized word for time.
                    _duration_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Time) + "(ms)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_duration_Label);
                }
                return _duration_Label;
            }
        }

        #endregion

        #endregion

        #region 释构

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The lazily created child controls are
            // left to base.Dispose.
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

        #endregion
    }
}
