/*
 * Shows one check box per purge color inside a group box and drives the bottom devices from the
 * current selection. The color list, the display names and the mapping from color to device index
 * come from GlobalConfigDLL, and each box keeps its EColorCode in Tag. Whenever any box changes
 * state, PwcPurgeInkParam rebuilds the combined value of all checked boxes and it is sent to
 * ControlBottomDevice_Multiple. Disposing the control releases all bottom devices.
 * PwcPurgeInkParam can also be set, which checks the boxes that match a combined value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 手动清洗墨水
    /// </summary>
    public partial class ManualPurgeInkControl : System.Windows.Forms.UserControl
    {
        ILog _log;

        List<System.Windows.Forms.CheckBox> _controlList;


        public ManualPurgeInkControl()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// Resolved once, on first use. The getter's DeclaringType gives the logger this class's
        /// full name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    MethodBase method = MethodBase.GetCurrentMethod();
                    string type_fullName = method.DeclaringType.ToString();
                    this._log = LogManager.GetLogger(type_fullName);
                }

                return _log;
            }
        }


        private void Initialize()
        {
            // Turns off the font-based auto scaling that the designer set, so the sizes computed
            // by the layouts are used as they are.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            this.Load += new EventHandler(ManualAbsorbInkControl_Load);
            this.Disposed += new EventHandler(ManualAbsorbInkControl_Disposed);

            this.Initialize_Layout();
        }


        private void ManualAbsorbInkControl_Disposed(object sender, EventArgs e)
        {
            // Unhooks both handlers and then releases every bottom device, so nothing the check
            // boxes started keeps running after the control is gone.
            this.Load -= new EventHandler(ManualAbsorbInkControl_Load);
            this.Disposed -= new EventHandler(ManualAbsorbInkControl_Disposed);

            this.AbsorbInk_Stop();
        }

        private void ManualAbsorbInkControl_Load(object sender, EventArgs e)
        {

        }

        private void Initialize_Layout()
        {
            // One column holding the color group box, centered at the top. The control then takes
            // the layout's preferred size.
            GridLayout parentLayout = new GridLayout(this, 1);
            parentLayout.SetMargins(4, 4, 4, 4);
            parentLayout.SetSpacing(4, 4);

            new GridData(ColorGroupBox_Create(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false).Layout = parentLayout;

            this.Size = parentLayout.PreferredContainerSize;
        }

        private GroupBox ColorGroupBox_Create()
        {
            GroupBox gb = new GroupBox();
            gb.Font = GlobalOption.Instance.Font;
            List<string> textList = new List<string>();
            textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Purge));
            textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink));
            gb.Text = LanguageResource.StringConnect(textList);
            GridLayout layout = new GridLayout(gb, 1);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // A null list leaves the group box empty, sized to a layout with no rows.
            EColorCode[] colorCodes = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (colorCodes != null)
            {
                foreach (EColorCode colorCode in colorCodes)
                {
                    CheckBox cb = new CheckBox();

                    // Added to ControlList first, because the PwcPurgeInkParam getter and setter
                    // walk that list to find the boxes.
                    this.ControlList.Add(cb);

                    // Hooked while the box is still unchecked, so building the list starts no
                    // device.
                    cb.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

                    string displayName = GlobalConfigDLL.PurgeInk_DisplayName_Get(colorCode);
                    if (string.IsNullOrEmpty(displayName))
                    {
                        cb.Text = colorCode.ToString();
                    }
                    else
                    {
                        cb.Text = displayName;
                    }
                    // Tag must hold the EColorCode, because both sides of PwcPurgeInkParam cast it
                    // back to match colors and device indices.
                    cb.Tag = colorCode;

                    GlobalOption.Instance.SetFont_AdjustControlSize(cb);

                    new GridData(cb, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, true).Layout = layout;
                }
            }

            gb.ClientSize = layout.PreferredContainerSize;

            return gb;
        }

        void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking. It sends the whole current selection, not only
            // the box that changed.
            this.AbsorbInk_Start();
        }

        public List<System.Windows.Forms.CheckBox> ControlList
        {
            get
            {
                if (this._controlList == null)
                {
                    this._controlList = new List<CheckBox>();
                }
                return _controlList;
            }
        }

        public SPWCPurgeInkParam PwcPurgeInkParam
        {
            set
            {
                // Every box is cleared first. Each box whose state changes, here or below, raises
                // CheckedChanged and so calls AbsorbInk_Start with the selection at that moment.
                foreach (CheckBox checkBox in this.ControlList)
                {
                    checkBox.Checked = false;
                }

                int[] indexList = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.indexCombineValue);
                if (indexList != null)
                {
                    foreach (int index in indexList)
                    {
                        // Each index is mapped to a color, and every box with that color is
                        // checked. An index whose color has no box is ignored.
                        EColorCode colorCode = GlobalConfigDLL.PurgeInk_ColorCode_Get(index);
                        foreach (CheckBox checkBox in this.ControlList)
                        {
                            if ((EColorCode)checkBox.Tag == colorCode)
                            {
                                checkBox.Checked = true;
                            }
                        }
                    }
                }
            }
            get
            {
                SPWCPurgeInkParam param = new SPWCPurgeInkParam();

                // Starts at 0, so with nothing checked the combined value is 0.
                param.indexCombineValue = 0;

                foreach (CheckBox checkBox in this.ControlList)
                {
                    if (checkBox.Checked)
                    {
                        int index = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get((EColorCode)checkBox.Tag);
                        // Each checked color adds the value of its device index. With boxes on
                        // indices a and b checked, the result is Index_2_Value(a) +
                        // Index_2_Value(b).
                        param.indexCombineValue += Command_CommonDLL.ControlBottomDevice_Index_2_Value(index);
                    }
                }

                return param;
            }
        }


        /// <summary>
        /// 吸出墨水
        /// </summary>
        private void AbsorbInk_Start()
        {
            Command_CommonDLL.ControlBottomDevice_Multiple(this.PwcPurgeInkParam.indexCombineValue, 2000u, IntPtr.Zero);
        }

        /// <summary>
        /// 结束吸出墨水
        /// </summary>
        private void AbsorbInk_Stop()
        {
            Command_CommonDLL.ControlBottomDevice_Release_All(1000u, IntPtr.Zero);
        }

    }
}
