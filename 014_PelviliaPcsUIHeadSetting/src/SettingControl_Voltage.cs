/*
 * Voltage settings panel: one ModuleControl_Voltage per entry in the parameter's ModuleParamList,
 * laid out horizontally in the center, with a bottom bar holding a temperature-curve checkbox and
 * a Set button. Set writes every module's value to the board, then reloads the auto-adjust
 * parameters through AutoAdjustParamDLL. A failed reload or any exception is shown in a message
 * box. A custom-value change raised by any module is broadcast to all modules. The checkbox takes
 * its first state from GlobalConfigDLL and writes every change back, followed by a reload.
 */
namespace Pelvilia.Pcs.UI.HeadSetting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using log4net;

    using Pelvilia.Common.Tools;
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.DLLWrap;
    using Pelvilia.Pcs.DataType.HeadSetting;
    using Pelvilia.Pcs.DataType.Option;

    public class SettingControl_Voltage : UserControl
    {
        private ILog _log;
        /// <summary>
        /// Created lazily by CheckBoxApplyTemperatureCurve and stays null until that is first read.
        /// </summary>
        private CheckBox _checkBoxApplyTemperatureCurve = null;

        private SettingParameter_Voltage _parameter;

        private IContainer components;

        private List<ModuleControl_Voltage> _moduleControlList = new List<ModuleControl_Voltage>();

        /// <summary>
        /// Parameter must be set before Initialize, because the layout reads spacing, margins and
        /// the module list from it; a null param makes Initialize_Layout throw a
        /// NullReferenceException.
        /// </summary>
        public SettingControl_Voltage(SettingParameter_Voltage param)
        {
            this.InitializeComponent();
            this.Parameter = param;
            this.Initialize();
        }

        /// <summary>
        /// Created on first use and cached; GetCurrentMethod inside this getter names the declaring
        /// class, so the logger is named after SettingControl_Voltage.
        /// </summary>
        private ILog log => this._log ?? (this._log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString()));

        private void Initialize()
        {
            // Turns off the Font scaling set in InitializeComponent, so assigning the global font
            // on the next line does not trigger automatic rescaling.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            this.Load += this.SettingControl_Voltage_Load;
            this.Disposed += this.SettingControl_Voltage_Disposed;
            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The modules go in the center and the button bar at the bottom; the control's size
            // comes from the border layout's preferred size.
            var borderLayout = new BorderLayout(this);
            borderLayout.SetSpacing(this.Parameter.Spacing.Width, this.Parameter.Spacing.Height);
            borderLayout.SetMargins(this.Parameter.Margins.Left, this.Parameter.Margins.Right, this.Parameter.Margins.Top, this.Parameter.Margins.Bottom);
            new BorderData(this.CreateCenterControl(), BorderLayoutPosition.Center) { Layout = borderLayout };
            new BorderData(this.CreateBottomControl(), BorderLayoutPosition.Bottom) { Layout = borderLayout };
            this.Size = borderLayout.PreferredContainerSize;
        }

        private Control CreateCenterControl()
        {
            var control = new UserControl();
            var rowLayout = new RowLayout(control, Orientation.Horizontal);
            rowLayout.SetSpacing(this.Parameter.Spacing.Width, this.Parameter.Spacing.Height);
            // Each module is also kept in ModuleControlList, which buttonSet_Click and the
            // broadcast handler iterate. An empty ModuleParamList leaves Set doing only the
            // reload.
            foreach (var param in this.Parameter.ModuleParamList)
            {
                var moduleControl = new ModuleControl_Voltage(param);
                this.ModuleControlList.Add(moduleControl);
                moduleControl.Event_CustomValueChanged += this.control_Event_CustomValueChanged;
                new RowData(moduleControl) { Layout = rowLayout };
            }

            control.Size = rowLayout.PreferredContainerSize;

            return control;
        }

        /// <summary>
        /// Hands the same args object to every module, the sender included, so all of them hold the
        /// latest change.
        /// </summary>
        private void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
        {
            foreach (var control in this.ModuleControlList)
            {
                control.CustomValueChangeArgs = e;
            }
        }

        public CheckBox CheckBoxApplyTemperatureCurve
        {
            get
            {
                // First read happens in CreateBottomControl during construction, so the config
                // value is fetched then. Checked is set before the handler is attached, so this
                // initial value is not written back.
                if (this._checkBoxApplyTemperatureCurve == null)
                {
                    this._checkBoxApplyTemperatureCurve = new CheckBox
                    {
                        Width = 200,
                        Checked = GlobalConfigDLL.AutoVoltage_UseVoltageCurve_Get()
                    };
                    this._checkBoxApplyTemperatureCurve.CheckedChanged += this.checkBox_ApplyTemperatureCurve_CheckedChanged;
                }

                return this._checkBoxApplyTemperatureCurve;
            }
        }

        private Control CreateBottomControl()
        {
            var control = new UserControl { Font = GlobalOption.Instance.Font };
            var rowLayout = new RowLayout(control, Orientation.Horizontal);
            rowLayout.SetMargins(this.Parameter.Margins.Left, this.Parameter.Margins.Right, 0, 0);
            // Zero spacing puts the checkbox and the button side by side; End alignment moves both
            // to the far end.
            rowLayout.SetSpacing(0, 0);
            rowLayout.RowLayoutAlignment = RowLayoutAlignment.End;
            new RowData(this.CheckBoxApplyTemperatureCurve) { Layout = rowLayout };

            var buttonSet = new Button { Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Set) };
            GlobalOption.Instance.SetFont_AdjustControlSize(buttonSet);
            buttonSet.Click += this.buttonSet_Click;
            new RowData(buttonSet) { Layout = rowLayout };

            control.Size = rowLayout.PreferredContainerSize;

            return control;
        }

        private void SettingControl_Voltage_Disposed(object sender, EventArgs e)
        {
            this.Load -= this.SettingControl_Voltage_Load;
            this.Disposed -= this.SettingControl_Voltage_Disposed;
        }

        private void SettingControl_Voltage_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Persists the new state, then reloads; unlike buttonSet_Click, a false result from
        /// ReloadParam is not reported here.
        /// </summary>
        private void checkBox_ApplyTemperatureCurve_CheckedChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.AutoVoltage_UseVoltageCurve_Set(this.CheckBoxApplyTemperatureCurve.Checked);
            AutoAdjustParamDLL.ReloadParam();
        }

        /// <summary>
        /// Modules write in list order. An exception from any one skips the remaining modules and
        /// the reload, and it is logged and shown. If every write returns normally but ReloadParam
        /// returns false, a localized error is shown.
        /// </summary>
        private void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var control in this.ModuleControlList)
                {
                    control.SetValueToBoard();
                }

                if (!AutoAdjustParamDLL.ReloadParam())
                {
                    MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.ELSRID_SetParamError), "Tip");
                }
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// Replacing the list does not change the layout; Set and the broadcast only reach the
        /// modules in the current list.
        /// </summary>
        public List<ModuleControl_Voltage> ModuleControlList
        {
            get
            {
                return this._moduleControlList;
            }
            set
            {
                this._moduleControlList = value;
            }
        }
        public SettingParameter_Voltage Parameter
        {
            get
            {
                return this._parameter;
            }
            set
            {
                this._parameter = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
