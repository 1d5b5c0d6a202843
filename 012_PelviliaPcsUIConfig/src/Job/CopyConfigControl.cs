/*
 * Shows a job's copy settings as four numeric fields: the copy counts and the copy spacing along X
 * and along Y. UpdateValue_Config_2_Control fills the fields from an SCopyConfig with the change
 * handlers detached. After that, any user edit runs CopyConfig_ValueChanged, which copies all four
 * fields into the CopyConfig object and raises Event_CopyConfig_Changed. Spacing is shown in the
 * current length unit and stored in millimetres. Until the first UpdateValue_Config_2_Control
 * call, no handler is attached, so edits neither reach CopyConfig nor raise the event.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public class CopyConfigControl : UserControl
    {
        /// <summary>
        /// Created once and never replaced, so CopyConfig always hands out this same object. Only
        /// CopyConfig_ValueChanged writes to it, and it does not change when the fields are
        /// refilled from outside.
        /// </summary>
        private Pelvilia.Pcs.DataType.Config.Job.Copy_Config _copyConfig = new Pelvilia.Pcs.DataType.Config.Job.Copy_Config();
        private ILog _log = null;
        private System.ComponentModel.IContainer components = null;

        public CopyConfigControl()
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
                    // GetCurrentMethod here is this getter, so its declaring type is this class
                    // and the logger is named after the class's full name. The logger is looked up
                    // on first use and then reused.
                    var currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
                    var str_DeclaringType = currentMethod.DeclaringType.ToString();
                    _log = LogManager.GetLogger(str_DeclaringType);
                }
                return _log;
            }
        }

        /// <summary>
        /// 参数Copy参数改变
        /// </summary>
        public event System.EventHandler Event_CopyConfig_Changed;

        private void Invoke_Event_CopyConfig_Changed()
        {
            // With no subscribers the change is stored in CopyConfig but not announced.
            if (Event_CopyConfig_Changed != null)
            {
                Event_CopyConfig_Changed.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Shared by all four fields. Whichever one changed, all four values are read back, so
        /// CopyConfig always holds one consistent set. The count fields keep the default zero
        /// decimal places, so the int casts lose nothing. For example, with X count 3, an X spacing
        /// of 12.50 in the current unit and Y count 2, one edit stores 3 and 2 as counts and the
        /// converted 12.5 as the millimetre spacing.
        /// </summary>
        private void CopyConfig_ValueChanged(object sender, EventArgs e)
        {
            CopyConfig.XCopyCount = (int)XCopyCount_Control.Value;
            // The field shows the current unit, so the value is converted before it goes into the
            // field named in millimetres.
            CopyConfig.XCopySpace_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)XSpace_Control.Value);
            CopyConfig.YCopyCount = (int)YCopyCount_Control.Value;
            CopyConfig.YCopySpace_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)YSpace_Control.Value);
            // Raised only after all four fields are written, so listeners read a complete
            // configuration.
            Invoke_Event_CopyConfig_Changed();
        }

        /// <summary>
        /// Copy参数
        /// </summary>
        public Pelvilia.Pcs.DataType.Config.Job.Copy_Config CopyConfig
        {
            get
            {
                return _copyConfig;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so AutoScaleMode.None replaces the Font mode set there.
        /// The shared font is applied before the child controls are created in the layout.
        /// </summary>
        private void Initialize()
        {
            AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The getters below create each label and field on first access here. They are added
            // in pairs, label before field, in the order X count, X spacing, Y count, Y spacing,
            // with the 4 passed to the grid.
            GridLayout gridLayout = new GridLayout(this, 4);
            gridLayout.SetSpacing(4, 4);
            new GridData(XCopyCount_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(XCopyCount_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(XSpace_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(XSpace_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(YCopyCount_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(YCopyCount_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            new GridData(YSpace_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(YSpace_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            // The size is taken only after all eight controls are added, so it covers all of them.
            this.Size = gridLayout.PreferredContainerSize;
        }

        private Label _xCopyCount_Label = null;
        private Label XCopyCount_Label
        {
            get
            {
                if (_xCopyCount_Label == null)
                {
                    _xCopyCount_Label = new Label();
                    // The text is built once, when the label is created, from two localized words
                    // joined by StringConnect, with "(X)" added.
                    var list = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Count) };
                    _xCopyCount_Label.Text = LanguageResource.StringConnect(list) + "(X)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xCopyCount_Label);
                }
                return _xCopyCount_Label;
            }
        }

        private NumericUpDown _xCopyCount_Control = null;
        private NumericUpDown XCopyCount_Control
        {
            get
            {
                if (_xCopyCount_Control == null)
                {
                    _xCopyCount_Control = new NumericUpDown();
                    _xCopyCount_Control.TextAlign = HorizontalAlignment.Center;
                    // A count of at least 1 makes sure every axis keeps one copy. The upper limit
                    // caps what the user can type.
                    _xCopyCount_Control.Minimum = 1;
                    _xCopyCount_Control.Maximum = 98769;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xCopyCount_Control);

                }
                return _xCopyCount_Control;
            }
        }
        private NumericUpDown _xSpace_Control = null;
        private NumericUpDown XSpace_Control
        {
            get
            {
                if (_xSpace_Control == null)
                {
                    _xSpace_Control = new NumericUpDown();
                    _xSpace_Control.TextAlign = HorizontalAlignment.Center;
                    // With two decimal places, spacing can be entered to hundredths of the current
                    // unit. The minimum stays at the NumericUpDown default of 0, so spacing cannot
                    // be negative.
                    _xSpace_Control.DecimalPlaces = 2;
                    _xSpace_Control.Maximum = 99999;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xSpace_Control);

                }
                return _xSpace_Control;
            }
        }

        private Label _xSpace_Label = null;
        private Label XSpace_Label
        {
            get
            {
                if (_xSpace_Label == null)
                {
                    _xSpace_Label = new Label();
                    var list = new List<string> { "X", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Interval) };
                    // The unit abbreviation is added only when the label is created. If the unit
                    // changes later, this text does not follow.
                    _xSpace_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(list));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xSpace_Label);
                }
                return _xSpace_Label;
            }
        }

        private Label _yCopyCount_Label = null;
        private Label YCopyCount_Label
        {
            get
            {
                if (_yCopyCount_Label == null)
                {
                    _yCopyCount_Label = new Label();
                    // Only this label sets an alignment; the other labels keep the Label default.
                    _yCopyCount_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    var list = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Count) };
                    _yCopyCount_Label.Text = LanguageResource.StringConnect(list) + "(Y)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_yCopyCount_Label);
                }
                return _yCopyCount_Label;
            }
        }

        private NumericUpDown _yCopyCount_Control = null;
        private NumericUpDown YCopyCount_Control
        {
            get
            {
                if (_yCopyCount_Control == null)
                {
                    _yCopyCount_Control = new NumericUpDown();
                    _yCopyCount_Control.TextAlign = HorizontalAlignment.Center;
                    // Same 1 to 98769 range as the X count, so both axes take the same values.
                    _yCopyCount_Control.Minimum = 1;
                    _yCopyCount_Control.Maximum = 98769;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_yCopyCount_Control);

                }
                return _yCopyCount_Control;
            }
        }
        private NumericUpDown _ySpace_Control = null;
        private NumericUpDown YSpace_Control
        {
            get
            {
                if (_ySpace_Control == null)
                {
                    _ySpace_Control = new NumericUpDown();
                    _ySpace_Control.TextAlign = HorizontalAlignment.Center;
                    // Same precision and limits as the X spacing field.
                    _ySpace_Control.DecimalPlaces = 2;
                    _ySpace_Control.Maximum = 99999;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_ySpace_Control);

                }
                return _ySpace_Control;
            }
        }

        private Label _ySpace_Label = null;
        private Label YSpace_Label
        {
            get
            {
                if (_ySpace_Label == null)
                {
                    _ySpace_Label = new Label();
                    // Built the same way as the X spacing label, with "Y" in front.
                    var list = new List<string> { "Y", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Interval) };
                    _ySpace_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(list));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_ySpace_Label);
                }
                return _ySpace_Label;
            }
        }

        /// <summary>
        /// Runs only from UpdateValue_Config_2_Control, after Remove, so each field has at most one
        /// handler. Calling it twice in a row would make every edit fire twice.
        /// </summary>
        private void ValueChangeEvent_Add()
        {
            XCopyCount_Control.ValueChanged += new System.EventHandler(CopyConfig_ValueChanged);
            XSpace_Control.ValueChanged += new System.EventHandler(CopyConfig_ValueChanged);
            YCopyCount_Control.ValueChanged += new System.EventHandler(CopyConfig_ValueChanged);
            YSpace_Control.ValueChanged += new System.EventHandler(CopyConfig_ValueChanged);
        }

        private void ValueChangeEvent_Remove()
        {
            // A new delegate with the same target and method removes the attached one. If none is
            // attached, nothing happens, so this is harmless on the first call.
            XCopyCount_Control.ValueChanged -= new System.EventHandler(CopyConfig_ValueChanged);
            XSpace_Control.ValueChanged -= new System.EventHandler(CopyConfig_ValueChanged);
            YCopyCount_Control.ValueChanged -= new System.EventHandler(CopyConfig_ValueChanged);
            YSpace_Control.ValueChanged -= new System.EventHandler(CopyConfig_ValueChanged);
        }

        /// <summary>
        /// 更新值
        /// </summary>
        public void UpdateValue_Config_2_Control(SCopyConfig copyConfig)
        {
            // Detaching first keeps the four assignments below from running
            // CopyConfig_ValueChanged. Otherwise refilling would raise Event_CopyConfig_Changed,
            // and the owner would write the values straight back to the job.
            ValueChangeEvent_Remove();
            XCopyCount_Control.NumericUpDown_SetValue((decimal)copyConfig.xCopyCount);
            // Millimetres from the job are converted to the current unit for display. CopyConfig
            // itself is not updated here. It catches up on the next user edit, because the handler
            // reads all four fields.
            XSpace_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(copyConfig.xCopySpace_mm));
            YCopyCount_Control.NumericUpDown_SetValue((decimal)copyConfig.yCopyCount);
            YSpace_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(copyConfig.yCopySpace_mm));
            // Re-attaching is what turns user edits on. This is the only place the handlers are
            // attached.
            ValueChangeEvent_Add();
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container. The child controls belong to Controls, and the base
            // class disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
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
