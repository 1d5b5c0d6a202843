/*
 * Dialog hosting a single SubVoltageControl above an OK/Cancel pair in a one-column grid. The
 * control is built from the CWaveDataWrapper and standard voltage passed to the constructor. The
 * constructor stores both values before Initialize because the SubVoltageControl getter reads them
 * when the layout first asks for the control. Setting WaveDataWrapper or StandardVoltage
 * afterwards does not reach the control already created. The buttons only set DialogResult and
 * close, so any change to the wave data comes from SubVoltageControl itself.
 */
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI.Layout;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class Form_WaveData_Add : Form
	{
		private log4net.ILog _log;
		private CWaveDataWrapper _waveDataWrapper;
		private SubVoltageControl _subVoltageControl;
		private UserControl _button_Control;
		private Button _button_OK;
		private Button _button_Cancel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds -1 until the constructor assigns the caller's value.
		/// </summary>
		private float _standardVoltage = -1f;

		public Form_WaveData_Add(CWaveDataWrapper waveDataWrapper, float standardVoltage)
		{
			// Initialize sets no title, so the Text assigned in InitializeComponent stays as the
			// window title unless the caller changes it.
			this.InitializeComponent();
			this.WaveDataWrapper = waveDataWrapper;
			this.StandardVoltage = standardVoltage;
			this.Initialize();
		}

		private log4net.ILog log
		{
			get
			{
				if (this._log == null)
				{
					string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					this._log = log4net.LogManager.GetLogger(fullName);
				}
				return this._log;
			}
		}

		private void Initialize()
		{
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Initialize_Layout();
		}

		private void Initialize_Layout()
		{
			GridLayout gridLayout = new GridLayout(this, 1);
			gridLayout.SetSpacing(4, 4);
			gridLayout.SetMargins(8, 8, 8, 8);
			new GridData((Control)this.SubVoltageControl)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.Button_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center)
			{
				Layout = (AbstractLayout)gridLayout
			};
			// Sized after both cells are added, so the preferred size includes the voltage control
			// and the button row.
			this.Size = gridLayout.PreferredContainerSize;
		}

		public float StandardVoltage
		{
			get
			{
				return this._standardVoltage;
			}
			set
			{
				this._standardVoltage = value;
			}
		}

		/// <summary>
		/// Stored as given with no null substitution; a null wrapper is passed straight to the
		/// SubVoltageControl constructor.
		/// </summary>
		public CWaveDataWrapper WaveDataWrapper
		{
			get
			{
				return this._waveDataWrapper;
			}
			set
			{
				this._waveDataWrapper = value;
			}
		}

		public SubVoltageControl SubVoltageControl
		{
			get
			{
				if (this._subVoltageControl == null)
					this._subVoltageControl = new SubVoltageControl(this.WaveDataWrapper, this.StandardVoltage);
				return this._subVoltageControl;
			}
		}

		public UserControl Button_Control
		{
			get
			{
				if (this._button_Control == null)
				{
					this._button_Control = new UserControl();
					// Two columns put OK and Cancel side by side. The UserControl is sized to the
					// pair before the outer grid measures it.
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
		/// Closing with OK copies nothing here; the wrapper stays as SubVoltageControl left it.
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "Form_WaveData_Add";
		}
	}
}
