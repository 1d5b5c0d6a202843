/*
 * Builds WinForms panels that lay out one child control per configured entry and write their
 * values to the board on request. ModuleControl_Temperature and ModuleControl_Voltage each wrap a
 * GroupBox titled with the parameter's Name, holding one head control per head parameter, in a
 * horizontal row and a vertical row respectively. SettingControl_Pulse puts ModuleControl_Pulse
 * instances in a horizontal row above an End-aligned Set button. When a head control raises a
 * value change, its module re-raises it with that head kept in args.Sender; the setting control
 * assigns those args to every module, and the temperature and voltage modules copy the value into
 * all their heads except that one. Pressing Set calls SetValueToBoard on each module, which calls
 * it on each of its heads in list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.HeadSetting;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    /// <summary>
    /// Keeps one HeadControl_Temperature per entry of Parameter.HeadTemperatureParamList;
    /// HeadControlList holds them in that order for value propagation and SetValueToBoard.
    /// </summary>
    public class ModuleControl_Temperature : UserControl
    {
        private ModuleParameter_Temperature _parameter;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Parameter must be assigned before Initialize runs, because Initialize_Layout reads Name,
        /// Spacing, Margins and the head list from it.
        /// </summary>
        public ModuleControl_Temperature(ModuleParameter_Temperature param)
        {
            InitializeComponent();

            Parameter = param;

            Initialize();
        }

        private void Initialize()
        {
            // Replaces the AutoScaleMode.Font set by InitializeComponent, turning automatic
            // scaling off so the sizes the layout computes are kept as set.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            this.Load += ModuleControl_Temperature_Load;
            this.Disposed += ModuleControl_Temperature_Disposed;

            Initialize_Layout();
        }

        /// <summary>
        /// Unhooks both handlers that Initialize attached to this control's own events.
        /// </summary>
        private void ModuleControl_Temperature_Disposed(object sender, EventArgs e)
        {
            this.Load -= ModuleControl_Temperature_Load;
            this.Disposed -= ModuleControl_Temperature_Disposed;
        }

        private void ModuleControl_Temperature_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// All heads share one horizontal RowLayout owned by the group box, with spacing and
        /// margins taken from Parameter; an empty head list gives a group with no children.
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Text = Parameter.Name;
            group.Font = GlobalOption.Instance.Font;

            var layout = new RowLayout(group, Orientation.Horizontal);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            layout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);

            for (int i = 0; i < Parameter.HeadTemperatureParamList.Length; i++)
            {
                // The head control reaches the group only through RowData and the layout, not
                // through Controls.Add here; it is also kept in HeadControlList for propagation
                // and SetValueToBoard.
                var headControl = new HeadControl_Temperature(Parameter.HeadTemperatureParamList[i]);
                HeadControlList.Add(headControl);

                headControl.Event_CustomValueChanged += control_Event_CustomValueChanged;

                var rowData = new RowData(headControl);
                rowData.Layout = layout;
            }

            // Runs after every row is attached, so the group and this control both take the size
            // the layout computed for all heads.
            group.Size = this.Size = layout.PreferredContainerSize;
            this.Controls.Add(group);
        }

        #region IControlComponent

        /// <summary>
        /// Passes on e.Sender, the head that changed, rather than the event sender, so a later
        /// CustomValueChangeArgs assignment can recognize that head and skip it.
        /// </summary>
        private void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
        {
            Invoke_Event_CustomValueChanged(e.Sender, e.CustomValue);
        }

        /// <summary>
        /// Reading this property throws ArgumentException. Assigning it copies value.CustomValue
        /// into every head except the one that is value.Sender, compared by reference; when Sender
        /// belongs to another module, every head here is updated.
        /// </summary>
        public CustomValueChangeArgs CustomValueChangeArgs
        {
            get
            {
                throw new ArgumentException();
            }
            set
            {
                foreach (var ctrl in HeadControlList)
                {
                    if (ctrl == value.Sender)
                        continue;

                    ctrl.CustomValue = value.CustomValue;
                }
            }
        }

        public event EventHandler<CustomValueChangeArgs> Event_CustomValueChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise the event carries this module as
        /// sender and the originating head in args.Sender.
        /// </summary>
        protected void Invoke_Event_CustomValueChanged(object sender, object customValue)
        {
            if (Event_CustomValueChanged != null)
            { 
                CustomValueChangeArgs arg = new CustomValueChangeArgs();
                arg.Sender = sender;
                arg.CustomValue = customValue;

                Event_CustomValueChanged(this, arg);
            }
        }

        #endregion

        private List<HeadControl_Temperature> _headControlList = new List<HeadControl_Temperature>();

        public List<HeadControl_Temperature> HeadControlList
        {
            get { return _headControlList; }
            set { _headControlList = value; }
        }

        /// <summary>
        /// Writes heads in list order; an exception from one head stops the remaining heads and
        /// passes up to the caller.
        /// </summary>
        public void SetValueToBoard()
        {
            foreach (var headControl in HeadControlList)
            {
                headControl.SetValueToBoard();
            }
        }

        public ModuleParameter_Temperature Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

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

    /// <summary>
    /// Same structure as ModuleControl_Temperature, but the heads come from HeadVoltageParamList
    /// and are stacked in a vertical RowLayout.
    /// </summary>
    public class ModuleControl_Voltage : UserControl
    {
        private ModuleParameter_Voltage _parameter;

        private System.ComponentModel.IContainer components = null;

        public ModuleControl_Voltage(ModuleParameter_Voltage param)
        {
            InitializeComponent();

            Parameter = param;

            Initialize();
        }

        private void Initialize()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            this.Load += ModuleControl_Voltage_Load;
            this.Disposed += ModuleControl_Voltage_Disposed;

            Initialize_Layout();
        }

        private void ModuleControl_Voltage_Disposed(object sender, EventArgs e)
        {
            this.Load -= ModuleControl_Voltage_Load;
            this.Disposed -= ModuleControl_Voltage_Disposed;
        }

        private void ModuleControl_Voltage_Load(object sender, EventArgs e)
        {
            
        }

        private void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Text = Parameter.Name;
            group.Font = GlobalOption.Instance.Font;

            var layout = new RowLayout(group, Orientation.Vertical);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            layout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);
            
            for (int i = 0; i < Parameter.HeadVoltageParamList.Length; i++)
            {
                var headControl = new HeadControl_Voltage(Parameter.HeadVoltageParamList[i]); 

                headControl.Event_CustomValueChanged += control_Event_CustomValueChanged;
                HeadControlList.Add(headControl);

                var rowData = new RowData((Control)headControl);
                rowData.Layout = layout;
            }

            group.Size = this.Size = layout.PreferredContainerSize;
            this.Controls.Add(group);
        }

        #region IControlComponent

        private void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
        {
            Invoke_Event_CustomValueChanged(e.Sender, e.CustomValue);
        }

        /// <summary>
        /// Same propagation as the temperature module: every voltage head except value.Sender
        /// receives value.CustomValue, and the getter throws.
        /// </summary>
        public CustomValueChangeArgs CustomValueChangeArgs
        {
            get
            {
                throw new ArgumentException();
            }
            set
            {
                foreach (var ctrl in HeadControlList)
                {
                    if (ctrl == value.Sender)
                        continue;

                    ctrl.CustomValue = value.CustomValue;
                }
            }
        }

        public event EventHandler<CustomValueChangeArgs> Event_CustomValueChanged;

        protected void Invoke_Event_CustomValueChanged(object sender, object customValue)
        {
            if (Event_CustomValueChanged != null)
            {
                CustomValueChangeArgs arg = new CustomValueChangeArgs();
                arg.Sender = sender;
                arg.CustomValue = customValue;

                Event_CustomValueChanged(this, arg);
            }
        }

        #endregion

        private List<HeadControl_Voltage> _headControlList = new List<HeadControl_Voltage>();

        public List<HeadControl_Voltage> HeadControlList
        {
            get { return _headControlList; }
            set { _headControlList = value; }
        }

        /// <summary>
        /// Stops at the first head that throws and lets the exception reach the caller.
        /// </summary>
        public void SetValueToBoard()
        {
            foreach (var headControl in HeadControlList)
            {
                headControl.SetValueToBoard();
            }
        }

        public ModuleParameter_Voltage Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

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

    /// <summary>
    /// Top-level pulse panel: a BorderLayout over this control puts the row of module controls in
    /// the center and the Set button at the bottom.
    /// </summary>
    public class SettingControl_Pulse : UserControl
    {
        private log4net.ILog _log;
        /// <summary>
        /// Created on first use; GetCurrentMethod inside this getter resolves to
        /// SettingControl_Pulse, so the logger is named after that type's full name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    var type = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(type);
                }
                return _log;
            }
        }
        
        private SettingParameter_Pulse _parameter;

        private System.ComponentModel.IContainer components = null;

        public SettingControl_Pulse(SettingParameter_Pulse param)
        {
            InitializeComponent();

            Parameter = param;

            Initialize();
        }

        /// <summary>
        /// Unlike the module controls, this leaves AutoScaleMode at the Font value set by
        /// InitializeComponent.
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        /// <summary>
        /// Parameter.Margins is applied only at this level; the center panel sets no margins and
        /// the bottom panel sets them to zero.
        /// </summary>
        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            layout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom); 
            
            // The center is built first, so ModuleControlList is filled before the Set button
            // exists.
            var centerRowData = new BorderData(CreateCenterControl(), BorderLayoutPosition.Center);
            centerRowData.Layout = layout;

            var bottomRowData = new BorderData(CreateBottomControl(), BorderLayoutPosition.Bottom);
            bottomRowData.Layout = layout;

            // Must follow both BorderData assignments so the preferred size covers the center and
            // bottom regions.
            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Bottom strip holding a single button with zero margins and spacing; End alignment pushes
        /// it to the far end of the row, and its text comes from the Set string resource.
        /// </summary>
        private Control CreateBottomControl()
        {
            UserControl ctrl = new UserControl();
            ctrl.Font = GlobalOption.Instance.Font;

            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);
            layout.SetMargins(0, 0, 0, 0);
            layout.SetSpacing(0, 0);
            layout.RowLayoutAlignment = RowLayoutAlignment.End;

            Button button = new Button()
            {
                Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(
                       DataType.Option.Language.EStringResourceId.Set),
            };
            GlobalOption.Instance.SetFont_AdjustControlSize(button);
            button.Click += buttonSetPulse_Click;

            RowData rowData = new RowData(button);
            rowData.Layout = layout;

            ctrl.Size = layout.PreferredContainerSize;

            return ctrl;
        }

        /// <summary>
        /// Writes every module in list order; the first exception stops the rest and is only
        /// logged, with nothing shown to the user.
        /// </summary>
        private void buttonSetPulse_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (var moduleControl in ModuleControlList)
                {
                    moduleControl.SetValueToBoard();
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return;
            }
        }

        /// <summary>
        /// One ModuleControl_Pulse per Parameter.ModuleParamList entry, placed in a horizontal row
        /// with Parameter's spacing; each module's change event is routed to
        /// control_Event_CustomValueChanged.
        /// </summary>
        private Control CreateCenterControl()
        {
            UserControl ctrl = new UserControl();
            ctrl.Font = GlobalOption.Instance.Font;

            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);

            for (int i = 0; i < Parameter.ModuleParamList.Length; i++)
            {
                var moduleControl = new ModuleControl_Pulse(Parameter.ModuleParamList[i]);
                ModuleControlList.Add(moduleControl);

                moduleControl.Event_CustomValueChanged += control_Event_CustomValueChanged;

                RowData rowData = new RowData(moduleControl);
                rowData.Layout = layout;
            }

            ctrl.Size = layout.PreferredContainerSize;

            return ctrl;
        }

        private List<ModuleControl_Pulse> _moduleControlList = new List<ModuleControl_Pulse>();

        public List<ModuleControl_Pulse> ModuleControlList
        {
            get { return _moduleControlList; }
            set { _moduleControlList = value; }
        }

        /// <summary>
        /// Broadcasts a change to every module, including the one that raised it, since e.Sender
        /// rather than the module identifies where the change came from.
        /// </summary>
        private void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
        {
            foreach (var ctrl in ModuleControlList)
            {
                ctrl.CustomValueChangeArgs = e;
            }
        }

        public SettingParameter_Pulse Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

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
