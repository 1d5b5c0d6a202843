/*
 * Lets the user choose which colors a PWC purge-ink operation acts on, and packs that choice into
 * SPWCPurgeInkParam.indexCombineValue. At construction, ColorGroupBox_Create fills a group box
 * with one check box per color code from GlobalConfigDLL and records each box in ControlList with
 * its EColorCode in Tag. The PwcPurgeInkParam getter maps checked colors to device indexes and
 * sums their Command_CommonDLL values. The setter decodes a combined value back into indexes and
 * colors and checks the matching boxes. ControlList is filled only during construction, so the
 * property reads and writes the boxes built then.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Common;
namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class PwcOperationControl_PurgeInk : UserControl
    {
        private ILog _log = null;

        private List<CheckBox> _controlList = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent precedes Initialize so the container exists before the font is set
        /// and the color boxes are built.
        /// </summary>
        public PwcOperationControl_PurgeInk()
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
                    string Namespace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(Namespace);
                }
                return _log;
            }
        }
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout Layout = new GridLayout(this, 2);
            Layout.SetMargins(0,0,0,0);
            Layout.SetSpacing(4, 4);

            new GridData(ColorGroupBox_Create(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = Layout };
            this.Size = Layout.PreferredContainerSize;
        }
        private GroupBox ColorGroupBox_Create()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;

            List<string> titleList = new List<string>();
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.gs_PurgeInkParam));
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.gs_ColorSelect));
            groupBox.Text = LanguageResource.StringConnect(titleList);

            GridLayout groupBoxLayout = new GridLayout(groupBox, 1);
            groupBoxLayout.SetSpacing(4, 4);
            groupBoxLayout.SetMargins(8, 8, 8, 8);

            // A null list leaves the group box empty and ControlList with no boxes, so the getter
            // yields 0 and the setter checks nothing.
            EColorCode[] colorCodeList = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            if (colorCodeList != null)
            {
                foreach (EColorCode colorCode in colorCodeList)
                {
                    CheckBox controlLocal = new CheckBox();
                    // Adding through the lazy ControlList property creates the list on first use.
                    ControlList.Add(controlLocal);

                    string Name = GlobalConfigDLL.PurgeInk_DisplayName_Get(colorCode);
                    // Falls back to the enum name when no display name is configured, so every box
                    // has a label.
                    if (string.IsNullOrEmpty(Name))
                    {
                        controlLocal.Text = colorCode.ToString();
                    }
                    else
                    {
                        controlLocal.Text = Name;
                    }
                    // Tag carries the color code that both directions of PwcPurgeInkParam use to
                    // find device indexes and to match boxes.
                    controlLocal.Tag = colorCode;
                    GlobalOption.Instance.SetFont_AdjustControlSize(controlLocal);

                    new GridData(controlLocal, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = groupBoxLayout };
                }
            }

            groupBox.ClientSize = groupBoxLayout.PreferredContainerSize;

            return groupBox;
        }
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

        public SPWCPurgeInkParam PwcPurgeInkParam
        {
            get
            {
                SPWCPurgeInkParam param = new SPWCPurgeInkParam();
                // The sum starts from 0, so with nothing checked the combined value is 0.
                param.indexCombineValue = 0;

                foreach (CheckBox control in ControlList)
                {
                    if (control.Checked)
                    {
                        int Index = GlobalConfigDLL.PurgeInk_ControlDeviceIndex_Get((EColorCode)control.Tag);
                        // Each checked color contributes the value Command_CommonDLL assigns to
                        // its device index, and the contributions are added together. If two
                        // colors map to the same index, that value is added twice.
                        param.indexCombineValue = param.indexCombineValue + Command_CommonDLL.ControlBottomDevice_Index_2_Value(Index);
                    }
                }
                return param;
            }
            set
            {
                //取消所有的Check
                foreach (CheckBox control in ControlList)
                {
                    // Every box is cleared first so that colors missing from the new value end up
                    // unchecked instead of keeping an earlier state.
                    control.Checked = false;
                }

                // A null index array leaves all boxes unchecked.
                int[] existIndexList = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.indexCombineValue);
                if (existIndexList != null)
                {
                    foreach (int Index in existIndexList)
                    {
                        EColorCode colorCode = GlobalConfigDLL.PurgeInk_ColorCode_Get(Index);
                        foreach (CheckBox control in ControlList)
                        {
                            // Every box tagged with the color for this index is checked, and an
                            // index whose color matches no box changes nothing.
                            if ((EColorCode)control.Tag == colorCode)
                            {
                                control.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container on explicit disposal, then lets the base class release
        /// the group box and its check boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
