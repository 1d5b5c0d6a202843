/*
 * Toolbar for loading and saving a wave and Mn data file per head. It holds an All Head check box,
 * a head selector, Import and Export buttons and a progress control in one five-column row. Head
 * indices come from GlobalConfigDLL.VelreVia_HeadIndexList_Get, and HeadIndex_List and
 * CurrentHeadIndex turn the check box and combo selection into the target heads. Import copies one
 * file to each target head on a low-priority background thread that reports through posted
 * GeneralProgress messages. Export writes one head synchronously on the UI thread. Changing the
 * check box or the selection raises Event_HeadIndex_Changed.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Common.Tools;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class HeadIndexControl : UserControl
	{
		private log4net.ILog _log;
		private GeneralProgressControl _generalProgressControl;
		private Button _import_Button;
		/// <summary>
		/// Set true when an import starts and read by the worker after each head. The loop stops
		/// after the current head once this reads false.
		/// </summary>
		private bool _isThreadRunning;
		private Button _export_Button;
		private CheckBox _allHead_CheckBox;
		private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _headIndex_ComboBox;
		private System.ComponentModel.IContainer components;

		public HeadIndexControl()
		{
			this.InitializeComponent();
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
			this.Initialize_Layout();
		}

		private void Initialize_Layout()
		{
			GridLayout gridLayout = new GridLayout(this, 5);
			gridLayout.SetSpacing(4, 4);
			new GridData((Control)this.AllHead_CheckBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.HeadIndex_ComboBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.Import_Button, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.Export_Button, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false)
			{
				Layout = (AbstractLayout)gridLayout
			};
			new GridData((Control)this.GeneralProgressControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, true)
			{
				Layout = (AbstractLayout)gridLayout
			};
			this.Size = gridLayout.PreferredContainerSize;
		}

		public GeneralProgressControl GeneralProgressControl
		{
			get
			{
				if (this._generalProgressControl == null)
					this._generalProgressControl = new GeneralProgressControl(true, true);
				return this._generalProgressControl;
			}
		}

		public Button Import_Button
		{
			get
			{
				if (this._import_Button == null)
				{
					this._import_Button = new Button();
					this._import_Button.Text = "Import";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._import_Button);
					this._import_Button.Click += new EventHandler(this._import_Button_Click);
				}
				return this._import_Button;
			}
		}

		private void _import_Button_Click(object sender, EventArgs e)
		{
			// An empty list means All Head is unchecked and no head is selected.
			if (this.HeadIndex_List.Count <= 0)
			{
				MessageBox.Show((IWin32Window)this, "Please select the head id.", "Tip");
			}
			else
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = false;
				openFileDialog.AddExtension = true;
				openFileDialog.DefaultExt = this.WaveFile_ExtensionName;
				openFileDialog.Filter = "Wave Data Files(*." + this.WaveFile_ExtensionName + ")|*." + this.WaveFile_ExtensionName;
				DialogResult dialogResult = openFileDialog.ShowDialog((IWin32Window)this);
				// Treats Yes as well as OK as confirmation; any other result returns without
				// starting a thread.
				if (dialogResult != DialogResult.Yes && dialogResult != DialogResult.OK)
					return;
				// Set before the thread starts so that the worker's first check does not end the
				// loop.
				this.IsThreadRunning = true;
				Thread thread = new Thread(new ParameterizedThreadStart(this.ThreadProc));
				thread.IsBackground = true;
				thread.Priority = ThreadPriority.Lowest;
				HeadIndexControl.ThreadParam threadParam = new HeadIndexControl.ThreadParam();
				threadParam.importFileName = openFileDialog.FileName;
				// HeadIndex_List builds a new list on each read, so the worker gets its own
				// snapshot and later UI changes do not alter the running import.
				threadParam.headIndex_List = this.HeadIndex_List;
				thread.Start((object)threadParam);
			}
		}

		/// <summary>
		/// Progress is reported only through posted messages: Start, one Progress per head, then End.
		/// End is posted from finally, even after a failure.
		/// </summary>
		private void ThreadProc(object param)
		{
			// Start is posted before the try, so it is sent even when the parameter is not a
			// ThreadParam.
			HeadIndexControl.ThreadParam threadParam = param as HeadIndexControl.ThreadParam;
			CommonMessageDLL.PostMessage(EMessageIdType.GeneralProgress, EGeneralProgressId.Start, 0);
			try
			{
				for (int index = 0; index < threadParam.headIndex_List.Count; ++index)
				{
					int headIndex = threadParam.headIndex_List[index];
					// A failed import throws with the head index. The catch logs it, and the
					// remaining heads are skipped.
					if (!VelreViaDLL.WaveAndMnData_Import(headIndex, threadParam.importFileName))
						throw new CustomApplicationException("HeadIndex = " + (object)headIndex);
					// Percent of heads finished. With 3 heads the posts are 33, 66 and 100, since
					// 1/3*100 = 33.3 and 2/3*100 = 66.7 both truncate.
					int percent = (int)((float)(index + 1) / (float)threadParam.headIndex_List.Count * 100.0f);
					percent = Math.Min(100, percent);
					percent = Math.Max(0, percent);
					CommonMessageDLL.PostMessage(EMessageIdType.GeneralProgress, EGeneralProgressId.Progress, percent);
					// Checked only after a head finishes, so an import already started for one
					// head is never interrupted.
					if (!this.IsThreadRunning)
						break;
				}
			}
			catch (Exception ex)
			{
				this.log.Error((object)ex);
			}
			finally
			{
				CommonMessageDLL.PostMessage(EMessageIdType.GeneralProgress, EGeneralProgressId.End, 0);
			}
		}

		public bool IsThreadRunning
		{
			get
			{
				return this._isThreadRunning;
			}
			set
			{
				this._isThreadRunning = value;
			}
		}

		public Button Export_Button
		{
			get
			{
				if (this._export_Button == null)
				{
					this._export_Button = new Button();
					this._export_Button.Text = "Export";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._export_Button);
					this._export_Button.Click += new EventHandler(this._export_Button_Click);
				}
				return this._export_Button;
			}
		}

		private void _export_Button_Click(object sender, EventArgs e)
		{
			// Export works on a single head only. With All Head checked or nothing selected,
			// CurrentHeadIndex is -1 and the click does nothing.
			if (this.CurrentHeadIndex < 0)
				return;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = this.WaveFile_ExtensionName;
			saveFileDialog.Filter = "Wave Data Files(*." + this.WaveFile_ExtensionName + ")|*." + this.WaveFile_ExtensionName;
			DialogResult dialogResult = saveFileDialog.ShowDialog((IWin32Window)this);
			if (dialogResult != DialogResult.Yes && dialogResult != DialogResult.OK)
				return;
			// Runs on the UI thread; a false result shows no message.
			if (VelreViaDLL.WaveAndMnData_Export(this.CurrentHeadIndex, saveFileDialog.FileName, 3000U, IntPtr.Zero))
			{
				MessageBox.Show((IWin32Window)this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.save_success), "Tip");
			}
		}

		private string WaveFile_ExtensionName
		{
			get
			{
				// Used as the default extension and in the filter of both dialogs, so import and
				// export share the same file type.
				return "wat";
			}
		}

		public CheckBox AllHead_CheckBox
		{
			get
			{
				if (this._allHead_CheckBox == null)
				{
					this._allHead_CheckBox = new CheckBox();
					this._allHead_CheckBox.Text = "All Head";
					GlobalOption.Instance.SetFont_AdjustControlSize((Control)this._allHead_CheckBox);
					this._allHead_CheckBox.CheckedChanged += new EventHandler(this._allHead_CheckBox_CheckedChanged);
				}
				return this._allHead_CheckBox;
			}
		}

		private void _allHead_CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The combo is disabled while All Head is checked, because HeadIndex_List then ignores
			// its selection.
			this.HeadIndex_ComboBox.Enabled = !this.AllHead_CheckBox.Checked;
			this.Invoke_Event_HeadIndex_Changed();
		}

		private Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx HeadIndex_ComboBox
		{
			get
			{
				if (this._headIndex_ComboBox == null)
				{
					this._headIndex_ComboBox = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
					this._headIndex_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					// Each head index is stored as the item value and shown one-based, so head 0
					// appears as "1". A null array leaves the combo empty.
					int[] numArray = GlobalConfigDLL.VelreVia_HeadIndexList_Get();
					if (numArray != null)
					{
						foreach (int num in numArray)
						{
							Value_vs_DisplayName obj = new Value_vs_DisplayName((object)num, (num + 1).ToString());
							this._headIndex_ComboBox.Items.Add((object)obj);
						}
					}
					this._headIndex_ComboBox.SelectedIndexChanged += new EventHandler(this._headIndex_ComboBox_SelectedIndexChanged);
				}
				return this._headIndex_ComboBox;
			}
		}

		private void _headIndex_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Invoke_Event_HeadIndex_Changed();
		}

		public event EventHandler Event_HeadIndex_Changed;

		/// <summary>
		/// Raised only when at least one handler is attached, with this control as sender.
		/// </summary>
		private void Invoke_Event_HeadIndex_Changed()
		{
			if (this.Event_HeadIndex_Changed == null)
				return;
			this.Event_HeadIndex_Changed((object)this, EventArgs.Empty);
		}

		public List<int> HeadIndex_List
		{
			get
			{
				// Returns a new list on each call. It holds every configured head when All Head is
				// checked, otherwise the one selected head, and is empty otherwise.
				List<int> intList = new List<int>();
				if (this.AllHead_CheckBox.Checked)
				{
					int[] collection = GlobalConfigDLL.VelreVia_HeadIndexList_Get();
					intList.AddRange((IEnumerable<int>)collection);
				}
				else if (this.CurrentHeadIndex >= 0)
					intList.Add(this.CurrentHeadIndex);
				return intList;
			}
		}

		public int CurrentHeadIndex
		{
			get
			{
				// Returns -1 when All Head is checked or nothing is selected. Otherwise it returns
				// the item's stored head index, not its one-based display text.
				if (!this.AllHead_CheckBox.Checked && ((ListControl)this.HeadIndex_ComboBox).SelectedIndex >= 0)
					return (int)((Value_vs_DisplayName)this.HeadIndex_ComboBox.SelectedItem).Value;
				return -1;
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

		/// <summary>
		/// Carries the chosen file name and the head snapshot into ThreadProc.
		/// </summary>
		private class ThreadParam
		{
			public string importFileName;
			public List<int> headIndex_List;
		}
	}
}
