/*
 * A WinForms user control for the spit slot settings: an enable checkbox, a position and a width,
 * with the lengths shown in the current length unit. Each editor is built lazily by its property
 * getter, which reads the current SSpitSlotParam from GlobalConfigDLL for its starting value and
 * only then hooks its change handler. Every handler reads the whole struct, replaces one field
 * (turning lengths back into millimetres) and writes the struct back, so the other fields keep the
 * values GlobalConfigDLL already holds. The constructor builds the layout, and that creates all
 * five controls.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using CheckedListBox = System.Windows.Forms.CheckedListBox;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewHeaderBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle;
using GroupBox = System.Windows.Forms.GroupBox;
using Label = System.Windows.Forms.Label;
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using Padding = System.Windows.Forms.Padding;
using RadioButton = System.Windows.Forms.RadioButton;
using Rectangle = System.Drawing.Rectangle;
using TextBox = System.Windows.Forms.TextBox;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class SpitSlotConfigControl : UserControl
    {
        #region 构造
        public SpitSlotConfigControl()
        {
            // InitializeComponent must run first: Initialize later replaces the AutoScaleMode it
            // sets, so the final mode is None.
            InitializeComponent();
            Initialize();
        }
        private ILog _log = null;
        /// <summary>
        /// Creates the logger on first use, named after the declaring type found through
        /// reflection, and caches it in _log.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    String _type = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(_type);
                }
                return _log;
            }
        }
        private void Initialize()
        {
            // The shared font is applied before Initialize_Layout so the layout is built with it.
            this.Font = GlobalOption.Instance.Font;

            this.Load += SpitSlotConfigControl_Load;
            this.Disposed += SpitSlotConfigControl_Disposed;
            // Turning off automatic scaling keeps WinForms from rescaling the sizes that
            // GridLayout computes; it replaces the Font mode set in InitializeComponent.
            this.AutoScaleMode = AutoScaleMode.None;
            Initialize_Layout();
        }
        #endregion

        #region 释放
        void SpitSlotConfigControl_Disposed(object sender, EventArgs e)
        {
        }
        #endregion

        #region 加载
        private void SpitSlotConfigControl_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 初始化位置
        /// <summary>
        /// Joins the localized words for Spit and Slot into one caption; the group box title and
        /// the checkbox text both use it, so they stay the same.
        /// </summary>
        public static String String_SpitSlot()
        {
            return LanguageResource.StringConnect(
                new List<String>
                {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Slot),
                });
        }
        private void Initialize_Layout()
        {
            GroupBox _group = new GroupBox();
            {
                _group.Font = GlobalOption.Instance.Font;
                _group.Text = String_SpitSlot();
                // Two columns: the checkbox spans both columns of the first row, then each label
                // and its editor share a row, in the order the GridData objects are created below.
                GridLayout _layout = new GridLayout(_group, 2);
                _layout.SetMargins(8, 8, 8, 8);
                _layout.SetSpacing(4, 4);

                // Reading Enable_Control here is what first creates the checkbox and loads its
                // state from GlobalConfigDLL.
                new GridData(Enable_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = _layout;

                new GridData(Position_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = _layout;
                new GridData(Position_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = _layout;
                new GridData(Width_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = _layout;
                new GridData(Width_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = _layout;

                // The group's client area takes the layout's preferred size, and the user control
                // copies the group's outer size, caption and border included, before docking it to
                // Fill.
                _group.ClientSize = _layout.PreferredContainerSize;
                this.Size = _group.Size;
                _group.Dock = DockStyle.Fill;
                this.Controls.Add(_group);
            }
        }
        #endregion

        #region 宽度
        public Label Width_Label
        {
            get
            {
                if (this._width_Label == null)
                {
                    this._width_Label = new Label();
                    // The unit abbreviation is added only when the label is first created, because
                    // the getter caches the label afterwards.
                    this._width_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._width_Label);
                }
                return this._width_Label;
            }
        }
        private Label _width_Label = null;

        private NumericUpDown Width_Control
        {
            get
            {
                if (this._width_Control == null)
                {
                    this._width_Control = new NumericUpDown();
                    // Range 0 to 9999 with two decimals, in the current unit, not in millimetres.
                    this._width_Control.Minimum = 0;
                    this._width_Control.Maximum = 9999;
                    this._width_Control.DecimalPlaces = 2;
                    this._width_Control.TextAlign = HorizontalAlignment.Center;
                    // The stored millimetre width is converted to the current unit before it is
                    // shown, and this happens before ValueChanged is hooked, so loading the value
                    // does not write it back.
                    Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(this._width_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(GlobalConfigDLL.SpitSlotParam_Get().width_mm));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._width_Control);
                    this._width_Control.ValueChanged += _widthControl_ValueChanged;
                }
                return this._width_Control;
            }
        }
        private NumericUpDown _width_Control = null;
        void _widthControl_ValueChanged(object sender, EventArgs e)
        {
            // Reverse conversion: the decimal is cast to float and converted from the current unit
            // to millimetres, the unit SSpitSlotParam stores.
            float v = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.Width_Control.Value);
            // Fetching the whole struct first keeps enable and position unchanged when only the
            // width is set.
            SSpitSlotParam st = GlobalConfigDLL.SpitSlotParam_Get();
            st.width_mm = v;
            GlobalConfigDLL.SpitSlotParam_Set(ref st);
        }
        #endregion

        #region 使能
        public CheckBox Enable_Control
        {
            get
            {
                if (this._enable_Control == null)
                {
                    this._enable_Control = new CheckBox();
                    this._enable_Control.Text = String_SpitSlot();
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._enable_Control);
                    // The stored state is applied before CheckedChanged is hooked, so setting up
                    // the checkbox does not call SpitSlotParam_Set.
                    this._enable_Control.Checked = GlobalConfigDLL.SpitSlotParam_Get().enable;
                    this._enable_Control.CheckedChanged += _enable_Control_CheckedChanged;
                }
                return this._enable_Control;
            }
        }
        void _enable_Control_CheckedChanged(object sender, EventArgs e)
        {
            // Same read-modify-write as the width handler; only the enable field changes.
            SSpitSlotParam st = GlobalConfigDLL.SpitSlotParam_Get();
            st.enable = this.Enable_Control.Checked;
            GlobalConfigDLL.SpitSlotParam_Set(ref st);
        }
        private CheckBox _enable_Control = null;

        #endregion

        #region 位置
        public Label Position_Label
        {
            get
            {
                if (this._position_Label == null)
                {
                    this._position_Label = new Label();
                    this._position_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._position_Label);
                }
                return this._position_Label;
            }
        }
        private Label _position_Label = null;

        public NumericUpDown Position_Control
        {
            get
            {
                if (this._position_Control == null)
                {
                    this._position_Control = new NumericUpDown();
                    this._position_Control.Minimum = 0;
                    this._position_Control.Maximum = 9999;
                    this._position_Control.DecimalPlaces = 2;
                    this._position_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._position_Control);
                    // Here the font is adjusted before the value is loaded, the reverse of the
                    // width editor; either order works because the handler is hooked last.
                    Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(this._position_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(GlobalConfigDLL.SpitSlotParam_Get().position_mm));
                    this._position_Control.ValueChanged += _position_Control_ValueChanged;
                }
                return this._position_Control;
            }
        }
        private NumericUpDown _position_Control = null;
        void _position_Control_ValueChanged(object sender, EventArgs e)
        {
            SSpitSlotParam st = GlobalConfigDLL.SpitSlotParam_Get();
            // The displayed value is converted from the current unit to millimetres, and the rest
            // of the struct is written back as it was read.
            st.position_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)this.Position_Control.Value);
            GlobalConfigDLL.SpitSlotParam_Set(ref st);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true; base.Dispose handles the child
        /// controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container that Dispose releases; the AutoScaleMode set here is
        /// replaced with None in Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
