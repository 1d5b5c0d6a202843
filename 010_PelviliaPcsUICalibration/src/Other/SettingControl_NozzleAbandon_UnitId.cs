/*
 * Shows one checkbox per nozzle of a print unit and keeps their checked state in step with that
 * unit's abandoned-nozzle list in the calibration configuration. The owner sets UnitId, and the
 * setter stores it and queues UnitId_Property_2_UI. That method enables the panel for non-negative
 * ids and reloads every checkbox from the configuration with its handler detached. Toggling one
 * checkbox adds or removes that nozzle index and serializes immediately, while the All checkbox
 * applies the same change to every nozzle and serializes once. The checkbox list is filled once,
 * during construction, from the cart's nozzle count.
 */
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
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
    public class SettingControl_NozzleAbandon_UnitId : UserControl
    {
        private ILog _log = null;
        /// <summary>
        /// -1 means no unit is chosen, and the panel starts disabled to match.
        /// </summary>
        private int _unitId = -1;
        private CheckBox _selectAll_CheckBox;
        private List<CheckBox> _checkBoxList;

        private IContainer components = null;

        public SettingControl_NozzleAbandon_UnitId()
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
            // Stays disabled until UnitId receives an id of 0 or more, so the checkbox handlers
            // are only reachable by the user once a unit is set.
            this.Enabled = false;
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // One column: the nozzle grid on top and the All checkbox below it.
            GridLayout layout = new GridLayout(this, 1);
            layout.SetSpacing(4, 4); 
            layout.SetMargins(8, 8, 8, 8); 


            new GridData(AllNozzleControl_Create(), GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(SelectAll_CheckBox, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        private UserControl AllNozzleControl_Create()
        {
            UserControl userControl = new UserControl();
            // Twenty checkboxes per row. For example, a nozzle length of 45 gives rows of 20, 20
            // and 5.
            GridLayout layout = new GridLayout(userControl, 20);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // The checkbox count comes from the cart head base info at construction time, and a
            // length of 0 gives an empty grid.
            int length = GlobalConfigDLL.CartInfo_CartHeadBaseInfo_Get().unitNozzleLength;
            for (int index = 0; index < length; index++)
            {
                CheckBox checkBox = new CheckBox();
                // Registering the box in CheckBoxList is what lets the All handler and the UnitId
                // refresh reach every checkbox.
                this.CheckBoxList.Add(checkBox);
                // Tag holds the zero-based nozzle index sent to the configuration, while the text
                // is one-based, so the box labelled 1 stands for index 0.
                checkBox.Tag = index;
                checkBox.Text = (index + 1).ToString();
                GlobalOption.Instance.SetFont_AdjustControlSize(checkBox);
                checkBox.CheckedChanged += checkBox_CheckedChanged;

                new GridData(checkBox, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
            }

            userControl.Size = layout.PreferredContainerSize;

            return userControl;
        }

        public CheckBox SelectAll_CheckBox
        {
            get
            {
                if (_selectAll_CheckBox == null)
                {
                    _selectAll_CheckBox = new CheckBox();
                    _selectAll_CheckBox.Text = LanguageResource.StringConnect(new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.All) });


                    GlobalOption.Instance.SetFont_AdjustControlSize(_selectAll_CheckBox);

                    // Set before the handler is attached, so this initial value starts no bulk
                    // change.
                    _selectAll_CheckBox.Checked = false;
                    _selectAll_CheckBox.CheckedChanged += _selectAll_CheckBox_CheckedChanged;
                }

                return _selectAll_CheckBox;
            }
        }

        private void _selectAll_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CheckBox checkBox in this.CheckBoxList)
            {
                // Detached so each box does not save on its own. The loop uses serialize false and
                // saves once at the end.
                checkBox.CheckedChanged -= checkBox_CheckedChanged;
                checkBox.Checked = this.SelectAll_CheckBox.Checked;
                checkBox.CheckedChanged += checkBox_CheckedChanged;

                // Every nozzle's index is passed to Add or Remove whatever its previous state, so
                // afterwards the configuration matches the All setting for the whole unit.
                if (this.SelectAll_CheckBox.Checked)
                {
                    GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(this.UnitId, (int)checkBox.Tag, serialize: false);
                }
                else
                {
                    GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(this.UnitId, (int)checkBox.Tag, serialize: false);
                }
            }

            GlobalConfigDLL.CaliConfig_NozzleAbandon_Serialize();
        }

        public List<CheckBox> CheckBoxList
        {
            get
            {
                if (_checkBoxList == null)
                {
                    _checkBoxList = new List<CheckBox>();
                }

                return _checkBoxList;
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // A single toggle writes through with serialize: true, so each click is saved at once
            // for the current unit.
            if (checkBox.Checked)
            {
                GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(this.UnitId, (int)checkBox.Tag, serialize: true);
            }
            else
            {
                GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(this.UnitId, (int)checkBox.Tag, serialize: true);
            }
        }

        public int UnitId
        {
            get
            {
                return _unitId;
            }
            set
            {
                // Stored before the refresh is queued, so the getter returns the new id right
                // away, even if the checkbox refresh runs later.
                _unitId = value;

                MethodInvoker method = delegate()
                {
                    UnitId_Property_2_UI();
                };
                Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, method);
            }
        }

        private void UnitId_Property_2_UI()
        {
            // A negative id disables the panel, and any id of 0 or more enables it.
            this.Enabled = _unitId >= 0;

            foreach (CheckBox checkBox in this.CheckBoxList)
            {
                // Detaching keeps the reload from firing checkBox_CheckedChanged, which would
                // write each loaded state back and serialize once per box.
                checkBox.CheckedChanged -= checkBox_CheckedChanged;
                // For example, if unit 3's list holds indices 0 and 5, the boxes labelled 1 and 6
                // come up checked and the rest unchecked.
                checkBox.Checked = GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(this.UnitId, (int)checkBox.Tag);
                checkBox.CheckedChanged += checkBox_CheckedChanged;
            }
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
