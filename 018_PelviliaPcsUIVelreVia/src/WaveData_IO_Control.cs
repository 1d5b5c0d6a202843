using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.VelreVia
{
	/// <summary>
	/// Sends one wave table to every head of the list on the board's own thread
	/// (VelreViaDLL.WriteWave_Start) as soon as it is shown, and follows the GeneralProgress
	/// messages the write posts. The button aborts a running write, and closes the window once
	/// the write has ended.
	/// </summary>
	public class WaveData_IO_Control : UserControl
	{
		private ILog _log;
		private ProgressBar _progressBar;
		private Label _state_Label;
		private Button _button_AbortOrClose;
		private EWaveDataIOMode _waveDataIOMode;
		private List<SWaveData> _waveData_List;
		private List<int> _headIndex_List;
		private bool _isRunning;
		private System.ComponentModel.IContainer components;

		public WaveData_IO_Control(EWaveDataIOMode waveDataIOMode, List<SWaveData> waveData_List, List<int> headIndex_List)
		{
			this.InitializeComponent();
			this._waveDataIOMode = waveDataIOMode;
			this._waveData_List = waveData_List;
			this._headIndex_List = headIndex_List;
			this.Initialize();
		}

		private ILog log
		{
			get
			{
				if (this._log == null)
					this._log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
				return this._log;
			}
		}

		private void Initialize()
		{
			this.Font = GlobalOption.Instance.Font;
			this.Load += new EventHandler(this.WaveData_IO_Control_Load);
			this.Disposed += new EventHandler(this.WaveData_IO_Control_Disposed);
			this.Initialize_Layout();
		}

		private void Initialize_Layout()
		{
			GridLayout gridLayout = new GridLayout(this, 1);
			gridLayout.SetSpacing(4, 4);
			gridLayout.SetMargins(8, 8, 8, 8);
			new GridData(this.State_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
			new GridData(this.ProgressBar, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
			new GridData(this.Button_AbortOrClose, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
			this.Size = gridLayout.PreferredContainerSize;
		}

		/// <summary>
		/// Subscribed before the write starts, so its Start message is not missed.
		/// </summary>
		private void WaveData_IO_Control_Load(object sender, EventArgs e)
		{
			MsgProcessor.Instance.Event_Message += new CM_Callback(this.Instance_Event_Message);
			this.Start();
		}

		private void WaveData_IO_Control_Disposed(object sender, EventArgs e)
		{
			MsgProcessor.Instance.Event_Message -= new CM_Callback(this.Instance_Event_Message);
		}

		/// <summary>
		/// An empty wave table or head list sends nothing (the wrapper cannot pass an empty array).
		/// </summary>
		public bool Start()
		{
			bool b = false;
			switch (this.WaveDataIOMode)
			{
				case EWaveDataIOMode.Write:
					if (this.WaveData_List != null && this.WaveData_List.Count > 0 && this.HeadIndex_List != null && this.HeadIndex_List.Count > 0)
						b = VelreViaDLL.WriteWave_Start(this.WaveData_List.ToArray(), this.HeadIndex_List.ToArray());
					break;
			}
			// A write the board has already finished leaves nothing to abort.
			this.IsRunning = b && VelreViaDLL.WriteWave_IsRunning();
			if (!b)
			{
				this.log.Error("VelreViaDLL.WriteWave_Start(...)");
				this.State_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure);
			}
			return b;
		}

		/// <summary>
		/// True when the window may close: nothing is being written, or the running write has
		/// stopped within 3 s of the abort.
		/// </summary>
		public bool Abort()
		{
			if (!this.IsRunning || !VelreViaDLL.WriteWave_IsRunning())
				return true;
			VelreViaDLL.WriteWave_Abort();
			if (!VelreViaDLL.WriteWave_WaitExit(3000U))
			{
				this.log.Error("VelreViaDLL.WriteWave_WaitExit(...)");
				return false;
			}
			this.IsRunning = false;
			return true;
		}

		public bool IsRunning
		{
			get
			{
				return this._isRunning;
			}
			private set
			{
				this._isRunning = value;
				this.Button_AbortOrClose.Text = FirstConfigDLL.LocalString_StringResource_Get_W(value ? EStringResourceId.Abort : EStringResourceId.Close);
			}
		}

		private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
		{
			if (messageId == EMessageIdType.GeneralProgress)
			{
				// Copied here: the buffer may be freed once this returns.
				SGeneralProgress gp = (SGeneralProgress)Marshal.PtrToStructure(messageBuffer, typeof(SGeneralProgress));
				StaticHelper.BeginInvoke_Custom(this, new MethodInvoker(() => { this.GeneralProgress(gp); }));
			}
			return true;
		}

		private void GeneralProgress(SGeneralProgress gp)
		{
			switch (gp.progressId)
			{
				case EGeneralProgressId.Start:
					this.ProgressBar.Value = 0;
					break;
				case EGeneralProgressId.Progress:
					this.ProgressBar.Value = Math.Max(0, Math.Min(100, gp.progress_percent));
					this.State_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Progress) + ": " + this.ProgressBar.Value + "%";
					break;
				case EGeneralProgressId.End:
					this.IsRunning = false;
					break;
			}
		}

		public ProgressBar ProgressBar
		{
			get
			{
				if (this._progressBar == null)
				{
					this._progressBar = new ProgressBar();
					this._progressBar.Minimum = 0;
					this._progressBar.Maximum = 100;
					this._progressBar.Width = 300;
				}
				return this._progressBar;
			}
		}

		public Label State_Label
		{
			get
			{
				if (this._state_Label == null)
				{
					this._state_Label = new Label();
					this._state_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Waveform) + ": " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head) + " " + (this.HeadIndex_List == null ? 0 : this.HeadIndex_List.Count);
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._state_Label);
					this._state_Label.Width = 300;
				}
				return this._state_Label;
			}
		}

		public Button Button_AbortOrClose
		{
			get
			{
				if (this._button_AbortOrClose == null)
				{
					this._button_AbortOrClose = new Button();
					this._button_AbortOrClose.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Abort);
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._button_AbortOrClose);
					this._button_AbortOrClose.Click += new EventHandler(this._button_AbortOrClose_Click);
				}
				return this._button_AbortOrClose;
			}
		}

		/// <summary>
		/// While the write runs the button aborts it; afterwards it closes the window, whose
		/// FormClosing asks Abort again.
		/// </summary>
		private void _button_AbortOrClose_Click(object sender, EventArgs e)
		{
			if (this.IsRunning)
			{
				this.Abort();
				return;
			}
			Form form = this.FindForm();
			if (form != null)
				form.Close();
		}

		public EWaveDataIOMode WaveDataIOMode
		{
			get
			{
				return this._waveDataIOMode;
			}
		}

		public List<SWaveData> WaveData_List
		{
			get
			{
				return this._waveData_List;
			}
		}

		public List<int> HeadIndex_List
		{
			get
			{
				return this._headIndex_List;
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
		}
	}
}
