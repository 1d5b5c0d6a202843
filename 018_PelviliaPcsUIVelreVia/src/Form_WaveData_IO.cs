/*
 * Modal window whose client area is filled by a WaveData_IO_Control. The mode, wave data list and
 * head index list given to the constructor are passed unchanged to that control when layout first
 * creates it. Closing is vetoed whenever the control's Abort call returns false, so the window
 * stays open until Abort reports success.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class Form_WaveData_IO : Form
	{
		private WaveData_IO_Control _waveData_IO_Control;
		private EWaveDataIOMode _waveDataIOMode;
		private List<SWaveData> _waveData_List;
		private List<int> _headIndex_List;
		private System.ComponentModel.IContainer components;

		public Form_WaveData_IO(EWaveDataIOMode waveDataIOMode, List<SWaveData> waveData_List, List<int> headIndex_List)
		{
			this.InitializeComponent();
			// Assigned before Initialize because the lazy WaveData_IO_Control getter reads these
			// three properties once. Later assignments do not reach the control.
			this.WaveDataIOMode = waveDataIOMode;
			this.WaveData_List = waveData_List;
			this.HeadIndex_List = headIndex_List;
			this.Initialize();
		}

		private void Initialize()
		{
			this.Font = GlobalOption.Instance.Font;
			// Replaces the Font scaling mode set in InitializeComponent, so the font assigned just
			// above does not rescale the layout.
			this.AutoScaleMode = AutoScaleMode.None;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Text = "Write Waveform to Board";
			this.StartPosition = FormStartPosition.CenterParent;
			this.FormClosing += new FormClosingEventHandler(this.Form_WaveData_IO_FormClosing);
			this.Initialize_Layout();
		}

		private void Form_WaveData_IO_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Abort is called on every close attempt, including one made through the title bar.
			if (!this.WaveData_IO_Control.Abort())
				e.Cancel = true;
		}

		private void Initialize_Layout()
		{
			// The client area takes the control's own size before docking, so Fill keeps the
			// control at that size.
			this.ClientSize = this.WaveData_IO_Control.Size;
			this.WaveData_IO_Control.Dock = DockStyle.Fill;
			this.Controls.Add((Control)this.WaveData_IO_Control);
		}

		public WaveData_IO_Control WaveData_IO_Control
		{
			get
			{
				if (this._waveData_IO_Control == null)
					this._waveData_IO_Control = new WaveData_IO_Control(this.WaveDataIOMode, this.WaveData_List, this.HeadIndex_List);
				return this._waveData_IO_Control;
			}
		}

		public EWaveDataIOMode WaveDataIOMode
		{
			get
			{
				return this._waveDataIOMode;
			}
			set
			{
				this._waveDataIOMode = value;
			}
		}

		public List<SWaveData> WaveData_List
		{
			get
			{
				return this._waveData_List;
			}
			set
			{
				this._waveData_List = value;
			}
		}

		public List<int> HeadIndex_List
		{
			get
			{
				return this._headIndex_List;
			}
			set
			{
				this._headIndex_List = value;
			}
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
			this.Text = "Form_WaveData_IO";
		}
	}
}
