/*
 * Stacks one HeadControl_Pulse per entry of Parameter.HeadPulseParamList vertically in a group box
 * and acts as their hub. Each head's CustomValueChanged is re-raised from this control, with the
 * originating head kept as the args' Sender. Assigning CustomValueChangeArgs pushes the value into
 * every other head control. SetValueToBoard asks each head control in turn to write its values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.HeadSetting
{
	public partial class ModuleControl_Pulse : UserControl
	{
        #region  Constructor
        
		/// <summary>
		/// Parameter is set before Initialize because the layout builds the head controls from it.
		/// </summary>
		public ModuleControl_Pulse(ModuleParameter_Pulse param)
		{
            InitializeComponent();
			Parameter = param;
			//
            Initialize();
		}

		#endregion

		#region  String Data

		private void Initialize()
		{
			Load += new EventHandler(ModuleControl_Pulse_Load);
			Disposed += new EventHandler(ModuleControl_Pulse_Disposed);
			//
			Initialize_Layout();
		}

		private void ModuleControl_Pulse_Disposed(object sender, EventArgs e)
		{
			Load -= new EventHandler(ModuleControl_Pulse_Load);
			Disposed -= new EventHandler(ModuleControl_Pulse_Disposed);
		}

		private void ModuleControl_Pulse_Load(object sender, EventArgs e)
		{
		}

		public List<HeadControl_Pulse> HeadControlList
		{
			get { return _headControlList; }
			set { _headControlList = value; }
		}
		private List<HeadControl_Pulse> _headControlList = new List<HeadControl_Pulse>();

		public CustomValueChangeArgs CustomValueChangeArgs
		{
			get
			{
				throw new ArgumentException();
			}
			set
			{
				// Heads are compared by reference with the args' Sender, so the head that produced
				// the value is not overwritten with it.
				foreach (HeadControl_Pulse headControl in HeadControlList)
				{
					if ((object)headControl != value.Sender) headControl.CustomValue = value.CustomValue;
				}
			}
		}

		#endregion

		#region  Layout
        
		private void Initialize_Layout()
		{
			var groupBox = new GroupBox();
			groupBox.TabStop = false;
			groupBox.Text = Parameter.Name;
			groupBox.Font = GlobalOption.Instance.Font;
			//
			var manager = new RowLayout(groupBox, Orientation.Vertical);
			manager.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
			manager.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);
			//
			foreach (HeadParameter_Pulse headPulseParam in Parameter.HeadPulseParamList)
			{
				HeadControl_Pulse headControl = new HeadControl_Pulse(headPulseParam);
				HeadControlList.Add(headControl);
				// Each head's change event is relayed through control_Event_CustomValueChanged.
				headControl.Event_CustomValueChanged += new EventHandler<CustomValueChangeArgs>(control_Event_CustomValueChanged);
				new RowData(headControl).Layout = manager;
			}
			//
			groupBox.Size = Size = manager.PreferredContainerSize;
			Controls.Add(groupBox);
		}

		#endregion

		public void SetValueToBoard()
		{
			foreach (HeadControl_Pulse headControl in HeadControlList) headControl.SetValueToBoard();
		}

		private void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
		{
			// Passes on the original head as Sender rather than this module, so a listener that
			// redistributes the value can skip that head.
			Invoke_Event_CustomValueChanged(e.Sender, e.CustomValue);
		}
    
        #region  Invoke_Event_CustomValueChanged

		public event EventHandler<CustomValueChangeArgs> Event_CustomValueChanged;

		/// <summary>
		/// Nothing is raised when there are no subscribers; the event's own sender is always this
		/// module.
		/// </summary>
		protected void Invoke_Event_CustomValueChanged(object sender, object customValue)
		{
			if (Event_CustomValueChanged != null)
			{
				var e = new CustomValueChangeArgs();
				e.Sender = sender;
				e.CustomValue = customValue;
				Event_CustomValueChanged(this, e);
			}
		}

		#endregion

		public ModuleParameter_Pulse Parameter
		{
			get { return _parameter; }
			set { _parameter = value; }
		}
        private ModuleParameter_Pulse _parameter;
	}
}
