/*
 * Edits one record held by a CMnDataWrapper in a modal dialog. The dialog shows four
 * MnValueControl rows labelled Mn_0 to Mn_3 and a duration field in microseconds, laid out on a
 * two-column grid above an OK/Cancel pair. Each control is created lazily by its property getter
 * and seeded from the wrapper's mnData when first read, which happens while the constructor builds
 * the layout. Closing with OK or Cancel only sets DialogResult. The edited values reach mnData
 * only when the caller invokes UpdateUI_2_MnData.
 */
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class Form_MnData_Add : Form
	{
		private log4net.ILog _log;
		private Label _label_Duration;
		private NumericUpDown _control_Duration;
		private List<MnValueControl> _mnValueControl_List;
		private UserControl _button_Control;
		private Button _button_OK;
		private Button _button_Cancel;
		/// <summary>
		/// Source and target of the edits. The getter substitutes a new default CMnDataWrapper when
		/// this is null, so a null constructor argument yields a form seeded from default data.
		/// </summary>
		private CMnDataWrapper _mnDataWrapper;
		private System.ComponentModel.IContainer components;

		public Form_MnData_Add(CMnDataWrapper mnDataWrapper)
		{
			// InitializeComponent runs first so that Initialize can replace its placeholder title.
			// The wrapper must be assigned before Initialize because building the layout reads
			// mnData.
			this.InitializeComponent();
			this.MnDataWrapper = mnDataWrapper;
			this.Initialize();
		}

		private log4net.ILog log
		{
			get
			{
				if (this._log == null)
				{
					// Logger named after the declaring type, created on first use and cached.
					string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					this._log = log4net.LogManager.GetLogger(fullName);
				}
				return this._log;
			}
		}

		private void Initialize()
		{
			this.Text = "Add Mn";
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.Initialize_Layout();
		}

		private void Initialize_Layout()
		{
			// Two columns: each row pairs a right-aligned label with its value control, so the
			// label cell is added first in every row.
			GridLayout gridLayout = new GridLayout(this, 2);
			gridLayout.SetSpacing(4, 4);
			gridLayout.SetMargins(8, 8, 8, 8);
			// Builds the rows for indices 0 through 3. Each control is told its index and receives
			// the whole current mnValue, not a part of it.
			for (int index = 0; index < 4; ++index)
			{
				Label label = new Label();
				label.Text = "Mn_" + (object)index;
				GlobalOption.Instance.SetFont_AdjustControlSize(label);
				new GridData((Control)label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false)
				{
					Layout = (AbstractLayout)gridLayout
				};
				MnValueControl mnValueControl = new MnValueControl(index);
				mnValueControl.MnValue = this.MnDataWrapper.mnData.mnValue;
				// Kept in the list so that UpdateUI_2_MnData can read every row back.
				this.MnValueControl_List.Add(mnValueControl);
				new GridData((Control)mnValueControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, false)
				{
					Layout = (AbstractLayout)gridLayout
				};
			}
			new GridData((Control)this.Label_Duration, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.Control_Duration, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.Button_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1)
			{
				Layout = (AbstractLayout)gridLayout
			};
			// Sized only after every cell is added, so the preferred size covers all rows and the
			// button row.
			this.Size = gridLayout.PreferredContainerSize;
		}

		public Label Label_Duration
		{
			get
			{
				if (this._label_Duration == null)
				{
					this._label_Duration = new Label();
					this._label_Duration.Text = "Duration(us)";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._label_Duration);
				}
				return this._label_Duration;
			}
		}

		public NumericUpDown Control_Duration
		{
			get
			{
				// Range is 0 to 1000 with two decimals. The initial value comes from
				// mnData.time_us through StaticHelper.NumericUpDown_SetValue rather than a direct
				// assignment to Value.
				if (this._control_Duration == null)
				{
					this._control_Duration = new NumericUpDown();
					this._control_Duration.Minimum = 0.0M;
					this._control_Duration.Maximum = 1000.0M;
					this._control_Duration.DecimalPlaces = 2;
					this._control_Duration.TextAlign = HorizontalAlignment.Center;
					StaticHelper.NumericUpDown_SetValue(this._control_Duration, (decimal)this.MnDataWrapper.mnData.time_us);
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._control_Duration);
				}
				return this._control_Duration;
			}
		}

		public List<MnValueControl> MnValueControl_List
		{
			get
			{
				if (this._mnValueControl_List == null)
					this._mnValueControl_List = new List<MnValueControl>();
				return this._mnValueControl_List;
			}
		}

		public UserControl Button_Control
		{
			get
			{
				if (this._button_Control == null)
				{
					this._button_Control = new UserControl();
					GridLayout gridLayout = new GridLayout((Control)this._button_Control, 2);
					gridLayout.SetSpacing(4, 4);
					new GridData((Control)this.Button_OK, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center)
					{
						Layout = (AbstractLayout)gridLayout
					};
					new GridData((Control)this.Button_Cancel, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center)
					{
						Layout = (AbstractLayout)gridLayout
					};
					this._button_Control.Size = gridLayout.PreferredContainerSize;
				}
				return this._button_Control;
			}
		}

		public Button Button_OK
		{
			get
			{
				if (this._button_OK == null)
				{
					this._button_OK = new Button();
					this._button_OK.Text = "OK";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._button_OK);
					this._button_OK.Click += new EventHandler(this._button_OK_Click);
				}
				return this._button_OK;
			}
		}

		/// <summary>
		/// Copies no edits into mnData; that happens only in UpdateUI_2_MnData.
		/// </summary>
		private void _button_OK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public Button Button_Cancel
		{
			get
			{
				if (this._button_Cancel == null)
				{
					this._button_Cancel = new Button();
					this._button_Cancel.Text = "Cancel";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._button_Cancel);
					this._button_Cancel.Click += new EventHandler(this._button_Cancel_Click);
				}
				return this._button_Cancel;
			}
		}

		private void _button_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		public CMnDataWrapper MnDataWrapper
		{
			get
			{
				if (this._mnDataWrapper == null)
					this._mnDataWrapper = new CMnDataWrapper();
				return this._mnDataWrapper;
			}
			set
			{
				this._mnDataWrapper = value;
			}
		}

		/// <summary>
		/// Copies the dialog's values into mnData. The duration is raised to at least 0.05 and then
		/// rounded to the nearest multiple of 0.05. For 0.13: 0.13/0.05 = 2.6, +0.5 = 3.1,
		/// truncated to 3, giving 0.15. For 0.12: 2.4 + 0.5 = 2.9, truncated to 2, giving 0.10. A
		/// value of 0 becomes 0.05.
		/// </summary>
		public void UpdateUI_2_MnData()
		{
			this.MnDataWrapper.mnData.time_us = (float)this.Control_Duration.Value;
			this.MnDataWrapper.mnData.time_us = Math.Max(this.MnDataWrapper.mnData.time_us, 0.05f);
			this.MnDataWrapper.mnData.time_us = (float)((int)((double)this.MnDataWrapper.mnData.time_us / 0.05 + 0.5) * 0.05);
			// mnValue is rebuilt from zero as the byte sum of every row's MnValue, so none of its
			// previous contents carry over.
			this.MnDataWrapper.mnData.mnValue = (byte)0;
			foreach (MnValueControl mnValueControl in this.MnValueControl_List)
				this.MnDataWrapper.mnData.mnValue += (byte)mnValueControl.MnValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style setup; Initialize later replaces the Text set here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "Form_MnData_Add";
		}
	}
}
