/*
 * Builds one group box for a single ink-channel configuration, titled with that configuration's
 * name, holding one drop-down per head so the user can reassign the color code each head prints.
 * Each head's starting color is read once from the native configuration through ColorCodeList and
 * cached, and that list supplies both the drop-down items and the preselection.
 * LineInkMapInfo_Generate later walks the drop-downs in creation order, spreads each head's chosen
 * color over all its units, and rejects a selection that drops any starting color.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Other;

namespace  Pelvilia.Pcs.UI.Config.Global {

    public class InkChannelConfigControl_Line : UserControl {

        /// <summary>
        /// for internal debugging
        /// </summary>
        private log4net.ILog _log;

        /// <summary>
        /// Drop-downs in head order, one per head; each Tag holds its head index for
        /// LineInkMapInfo_Generate.
        /// </summary>
        private List<ComboBoxEx> _inkNameList_Control;

        private List<EColorCode> _colorCodeList;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 이 line의 index
        /// </summary>
        private int _configIndex = -1;

        public InkChannelConfigControl_Line(int lineIndex) {
            InitializeComponent();
            // Must be set before Initialize, because the layout and ColorCodeList query the native
            // configuration by this index and would otherwise use the default -1.
            ConfigIndex = lineIndex;
            Initialize();
        }

        /// <summary>
        /// internal 디버깅용
        /// </summary>
        private log4net.ILog log {
            get {
                if (_log == null) {
                    var methodName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(methodName);
                }
                return _log;
            }
        }

        /// <summary>
        /// 이 line의 index
        /// </summary>
        public int ConfigIndex {
            get {
                return _configIndex;
            }
            set {
                _configIndex = value;
            }
        }

        private void Initialize() {
            // Replaces the Font scaling set by InitializeComponent, so the size taken from the
            // layout is not rescaled afterwards.
            AutoScaleMode = AutoScaleMode.None;

            BackColor = System.Drawing.Color.Transparent;
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        private void Initialize_Layout() {
            GroupBox group = new GroupBox();
            group.Text = GlobalConfigDLL.InkChannelConfig_ConfigName_Get(ConfigIndex);
            group.Font = GlobalOption.Instance.Font;

            RowLayout gl = new RowLayout(group, System.Windows.Forms.Orientation.Horizontal);
            gl.SetSpacing(4, 4);

            int headCount = GlobalConfigDLL.InkChannelConfig_HeadCount_Get(ConfigIndex);
            for (int headIndex = 0; headIndex < headCount; ++headIndex) {
                ComboBoxEx cb = new ComboBoxEx();
                InkNameList_Control.Add(cb);
                cb.Tag = headIndex;
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                // Every drop-down offers the same distinct colors in first-seen order; with head
                // colors [C, M, C] the items are [C, M], and the third head still preselects C.
                foreach (EColorCode colorCode in ColorCodeList) {
                    if (cb.Items.Contains(colorCode) == false) {
                        cb.Items.Add(colorCode);
                    }
                }

                EColorCode o = ColorCodeList[headIndex];

                cb.SelectedItem = o;

                // Assigning Layout is what places the drop-down in the row.
                RowData rd = new RowData(cb);
                rd.Layout = gl;
            }

            // The control takes the group's resulting outer size before docking, so Fill then
            // keeps the group covering exactly that area.
            group.ClientSize = gl.PreferredContainerSize;
            Size = group.Size;
            group.Dock = DockStyle.Fill;
            Controls.Add(group);
        }

        public List<ComboBoxEx> InkNameList_Control {
            get {
                if(_inkNameList_Control == null) {
                    _inkNameList_Control = new List<ComboBoxEx>();
                }
                return _inkNameList_Control;
            }
        }

        /// <summary>
        /// Built on first access from unit 0 of each head and never rebuilt, so it keeps the colors
        /// the heads had when the control was created, even after the user changes the drop-downs.
        /// </summary>
        public List<EColorCode> ColorCodeList {
            get {
                if (_colorCodeList == null) {
                    _colorCodeList = new List<EColorCode>();
                    int headCount = GlobalConfigDLL.InkChannelConfig_HeadCount_Get(ConfigIndex);
                    for (int headIndex = 0; headIndex < headCount; ++headIndex) {
                        SInkChannelInfo hi = GlobalConfigDLL.InkChannelConfig_InkChannelInfo_Get(ConfigIndex, headIndex, 0);
                        _colorCodeList.Add(GlobalConfigDLL.CartInfo_ColorCode_ByUnitId(hi.unitId));
                    }
                }
                return _colorCodeList;
            }
        }

        public List<UnitId_vs_ColorCode> LineInkMapInfo_Generate() {
            List<EColorCode> ec2List = new List<EColorCode>();
            List<UnitId_vs_ColorCode> result = new List<UnitId_vs_ColorCode>();
            // The unit count of head 0 is applied to every head.
            int UnitCount = GlobalConfigDLL.InkChannelConfig_UnitCount_Get(ConfigIndex, 0);

            // Produces one entry per head and unit, so 4 heads with 2 units each yield 8 entries,
            // with all units of a head carrying that head's chosen color.
            foreach (ComboBoxEx cb in InkNameList_Control) {
                int headIndex = (int)(cb.Tag);
                EColorCode ec = (EColorCode)cb.SelectedItem;
                ec2List.Add(ec);
                for (int unitIndex = 0; unitIndex < UnitCount; ++unitIndex) {
                    SInkChannelInfo ic = GlobalConfigDLL.InkChannelConfig_InkChannelInfo_Get(ConfigIndex, headIndex, unitIndex);
                    UnitId_vs_ColorCode ll = new UnitId_vs_ColorCode();
                    ll.ColorCode = ec;
                    ll.UnitId = ic.unitId;
                    result.Add(ll);
                }
            }

            // Every starting color must still be chosen by some head: if the heads started as [C,
            // M, Y] and the user sets all of them to C, M is missing and the exception is thrown
            // after the full list has been built.
            foreach (EColorCode ec in ColorCodeList) {
                if (ec2List.Contains(ec) == false) {
                    throw new CustomApplicationException("Some Color is missing");
                }
            }

            return result;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
