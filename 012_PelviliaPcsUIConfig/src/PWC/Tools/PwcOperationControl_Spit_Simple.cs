/*
 * Edits a simple spit operation for PWC. An embedded SpitConfigControl holds the spit settings,
 * and a group box of check boxes selects the spit-mode colors. The check boxes come from
 * GlobalConfigDLL's spit-mode color list, and each is tagged with its EColorCode and kept in
 * ControlList. PWCSpitParam_Simple reads and writes both parts: spitParam passes through
 * SpitConfigControl.SSpitParam, while the checked colors are mapped to spit-mode indexes, summed
 * into spitModeIndexCombineValue, and decoded back on set. Event_DataChanged is raised whenever
 * the embedded control reports a change or any check box changes state, so owners can react to
 * edits in either part.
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
    public class PwcOperationControl_Spit_Simple : UserControl
    {
        private ILog _log = null;

        private SpitConfigControl _spitConfigControl = null;
        private List<CheckBox> _controlList = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs before Initialize so the container exists before the font is
        /// set and the layout creates the embedded control and the color boxes.
        /// </summary>
        public PwcOperationControl_Spit_Simple()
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
            Layout.SetMargins(0, 0, 0, 0);
            Layout.SetSpacing(4, 4);

            // Reading SpitConfigControl here creates it and subscribes to its change event during
            // construction.
            new GridData(this.SpitConfigControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = Layout };
            new GridData(SpitModeListControl_Create(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1) { Layout = Layout };
            this.Size = Layout.PreferredContainerSize;
        }

        public SpitConfigControl SpitConfigControl
        {
            get {
                if (_spitConfigControl == null)
                {
                    _spitConfigControl = new SpitConfigControl();
                    // The handler is attached only when the instance is created, so it is not
                    // added twice however often the property is read.
                    _spitConfigControl.Event_DataChanged += _spitConfigControl_Event_DataChanged;
                }
                return _spitConfigControl;
            }
        }
        private void _spitConfigControl_Event_DataChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
        }
        public event System.EventHandler Event_DataChanged;
        /// <summary>
        /// Raises Event_DataChanged with this control as the sender; when there are no subscribers,
        /// nothing happens.
        /// </summary>
        private void Invoke_Event_DataChanged()
        {
            if (this.Event_DataChanged != null)
            {
                this.Event_DataChanged(this, EventArgs.Empty);
            }
        }

        private GroupBox SpitModeListControl_Create()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;

            List<string> titleList = new List<string>();
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.gs_SpitModeSetup));
            titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.gs_ColorSelect));
            groupBox.Text = LanguageResource.StringConnect(titleList);

            GridLayout groupBoxLayout = new GridLayout(groupBox, 1);
            groupBoxLayout.SetSpacing(4, 4);
            groupBoxLayout.SetMargins(8,8,8,8);

            // A null list builds no boxes, so the getter contributes 0 to the combined value and
            // the setter checks nothing.
            EColorCode[] colorCodeList = GlobalConfigDLL.SpitModeInfo_ColorCodeList_Get();
            if (colorCodeList != null)
            {
                foreach (EColorCode colorCode in colorCodeList)
                {
                    CheckBox controlLocal = new CheckBox();
                    ControlList.Add(controlLocal);

                    string Name = GlobalConfigDLL.SpitModeInfo_DisplayName_Get(colorCode);
                    // Falls back to the enum name when no display name is configured.
                    if (string.IsNullOrEmpty(Name))
                    {
                        controlLocal.Text = colorCode.ToString();
                    }
                    else
                    {
                        controlLocal.Text = Name;
                    }
                    controlLocal.Tag = colorCode;
                    GlobalOption.Instance.SetFont_AdjustControlSize(controlLocal);

                    // Every box forwards its CheckedChanged to Event_DataChanged, including
                    // changes made by the property setter.
                    controlLocal.CheckedChanged += checkBox_CheckedChanged;
                    new GridData(controlLocal, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = groupBoxLayout };
                }
            }

            groupBox.ClientSize = groupBoxLayout.PreferredContainerSize;

            return groupBox;
        }
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            Invoke_Event_DataChanged();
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
        public SPWCSpitParam_Simple PWCSpitParam_Simple
        {
            get
            {
                SPWCSpitParam_Simple param = new SPWCSpitParam_Simple();
                param.spitParam = this.SpitConfigControl.SSpitParam;
                // spitParam comes from the embedded control, and the color sum starts at 0, where
                // it stays if nothing is checked.
                param.spitModeIndexCombineValue = 0;

                foreach (CheckBox control in ControlList)
                {
                    if (control.Checked)
                    {
                        int Index = GlobalConfigDLL.SpitModeInfo_SpitModeIndex_Get((EColorCode)control.Tag);
                        // Each checked color adds the Command_CommonDLL value for its spit-mode
                        // index, so colors that share an index add that value twice.
                        param.spitModeIndexCombineValue = param.spitModeIndexCombineValue + Command_CommonDLL.ControlBottomDevice_Index_2_Value(Index);
                    }
                }
                return param;
            }
            set
            {
                this.SpitConfigControl.SSpitParam = value.spitParam;

                //取消所有的Check
                foreach (CheckBox control in ControlList)
                {
                    // Clearing every box first makes colors absent from the new value end up
                    // unchecked. Each box that was checked raises CheckedChanged here, so one
                    // assignment can fire Event_DataChanged several times.
                    control.Checked = false;
                }

                // A null index array leaves every box unchecked.
                int[] existIndexList = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.spitModeIndexCombineValue);
                if (existIndexList != null)
                {
                    foreach (int Index in existIndexList)
                    {
                        EColorCode colorCode = GlobalConfigDLL.SpitModeInfo_ColorCode_Get(Index);
                        foreach (CheckBox control in ControlList)
                        {
                            // Each index is turned back into a color and every box tagged with it
                            // is checked, which again raises Event_DataChanged for each box that
                            // changes.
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
        /// Disposes the designer container on explicit disposal, then the base class releases the
        /// child controls, including the embedded SpitConfigControl.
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
