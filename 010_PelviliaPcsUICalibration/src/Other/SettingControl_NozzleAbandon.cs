/*
 * Lets the user pick a unit id and then edit which nozzles of that unit are abandoned. It pairs a
 * drop-down of unit ids with a SettingControl_NozzleAbandon_UnitId panel below it. The label, the
 * combo and the panel are created lazily by their properties, and the layout built in the
 * constructor is what first touches them. Choosing an entry passes the selected id to the panel,
 * which loads and edits that unit's abandoned-nozzle set. Until something is chosen, UnitId
 * reports -1 and the panel stays disabled.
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
    public class SettingControl_NozzleAbandon : UserControl
    {
        private ILog _log = null;
        private Label _unitId_Label;
        private ComboBoxEx _unitId_Control;
        private SettingControl_NozzleAbandon_UnitId _settingControl_NozzleAbandon_UnitId;

        private IContainer components = null;

        public SettingControl_NozzleAbandon()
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
            this.Load += SettingControl_NozzleAbandon_Load;
            this.Disposed += SettingControl_NozzleAbandon_Disposed;

            // Set after InitializeComponent's Font mode, so the grid's pixel sizes are not
            // rescaled.
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void SettingControl_NozzleAbandon_Disposed(object sender, EventArgs e)
        {
        }

        private void SettingControl_NozzleAbandon_Load(object sender, EventArgs e)
        {
        }

        private void Initialize_Layout()
        {
            // Two columns: the label and combo share the first row, and the nozzle panel spans
            // both columns below them (span 2, 1) and stretches in both directions.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            new GridData(UnitId_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(UnitId_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(SettingControl_NozzleAbandon_UnitId, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, true, true, 2, 1).Layout = layout;

            // The control takes the layout's preferred size, so it grows with the nozzle panel's
            // size.
            this.Size = layout.PreferredContainerSize;
        }

        public Label UnitId_Label
        {
            get
            {
                if (_unitId_Label == null)
                {
                    _unitId_Label = new Label();

                    // The caption joins the Unit, Id and QZ resource strings through
                    // LanguageResource.StringConnect.
                    _unitId_Label.Text = LanguageResource.StringConnect(new List<string> {
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Unit),
                                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Id), 
                                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.QZ) });

                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitId_Label);
                }

                return _unitId_Label;
            }
        }

        public ComboBoxEx UnitId_Control
        {
            get
            {
                if (_unitId_Control == null)
                {
                    _unitId_Control = new ComboBoxEx();
                    // DropDownList allows only the listed ids and starts with no selection, so the
                    // panel remains disabled until the user picks one.
                    _unitId_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Collects the unit ids of every pattern color in color order. A color whose
                    // list comes back null is skipped, and an id listed under more than one color
                    // is added once for each of them.
                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int colorIndex = 0; colorIndex < colorCount; colorIndex++)
                    {
                        int[] unitIdList = GlobalConfigDLL.Pattern_UnitIdList_Get(colorIndex);
                        if (unitIdList == null)
                        {
                            continue;
                        }

                        foreach (int unitId in unitIdList)
                        {
                            // Each item keeps the int unit id as its value and the unit name as
                            // its display text, and UnitId later reads that value back.
                            _unitId_Control.Items.Add(new Value_vs_DisplayName(
                                unitId, GlobalConfigDLL.Pattern_UnitId2UnitName(unitId)));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitId_Control);

                    _unitId_Control.SelectedIndexChanged += _unitId_Control_SelectedIndexChanged;
                }

                return _unitId_Control;
            }
        }

        private void _unitId_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hands the new selection, or -1 when there is none, to the panel, whose setter
            // refreshes its checkboxes for that unit.
            this.SettingControl_NozzleAbandon_UnitId.UnitId = this.UnitId;
        }

        public SettingControl_NozzleAbandon_UnitId SettingControl_NozzleAbandon_UnitId
        {
            get
            {
                if (_settingControl_NozzleAbandon_UnitId == null)
                {
                    // Created on first access. Initialize_Layout is the first caller, so the panel
                    // exists before any selection can happen.
                    _settingControl_NozzleAbandon_UnitId = new SettingControl_NozzleAbandon_UnitId();
                }

                return _settingControl_NozzleAbandon_UnitId;
            }
        }

        public int UnitId
        {
            get
            {
                Value_vs_DisplayName obj = this.UnitId_Control.SelectedItem as Value_vs_DisplayName;
                if (obj == null)
                {
                    // No selection maps to -1, which the panel treats as no unit and shows
                    // disabled.
                    return -1;
                }

                // Unboxes the int that was stored when the items were built.
                return (int)obj.Value;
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
