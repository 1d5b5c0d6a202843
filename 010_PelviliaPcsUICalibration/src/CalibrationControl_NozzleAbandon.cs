/*
 * Builds a nozzle-abandon calibration panel made of a single tab control with two pages: the first
 * hosts a NozzleAbandonControl_Print and the second a SettingControl_NozzleAbandon. Each child
 * control is wrapped in a ControlContainerView before it goes into its page. Every child is
 * created lazily by its property getter. The constructor's layout step reads CustomTabControl, and
 * that read builds the whole tree at once. The panel then takes the border layout's preferred
 * size, so its size follows from the tab control, which in turn grows to fit the larger of its two
 * pages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Calibration.Other;

namespace Pelvilia.Pcs.UI.Calibration
{
	public class CalibrationControl_NozzleAbandon : UserControl
	{
		private ILog _log;
		private NozzleAbandonControl_Print _nozzleAbandonControl_Print;
		private SettingControl_NozzleAbandon _settingControl_NozzleAbandon;
		private TabControl _customTabControl;
		private System.ComponentModel.IContainer components;

		#region constructed method

		public CalibrationControl_NozzleAbandon()
		{
			InitializeComponent();
			Initialize();
		}

		#endregion

		#region Property/Variable - Public/Internal

		/// <summary>
		/// Lazily creates a log4net logger named after the declaring type's full name and caches it
		/// in _log, so the lookup runs only on first access.
		/// </summary>
		private ILog log
		{
			get
			{
				if (_log == null)
				{
					string typeAsmQualifiedName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(typeAsmQualifiedName);
				}

				return _log;
			}
		}

		#endregion

		#region method 

		private void Initialize()
		{
			Initialize_Layout();
		}

		/// <summary>
		/// The tab control fills the centre of a border layout with 4-pixel spacing. Reading
		/// CustomTabControl here is what first creates both tab pages and their child controls, so
		/// the preferred size taken afterwards already reflects their sizes.
		/// </summary>
		private void Initialize_Layout()
		{
			var layout = new BorderLayout(this);
			layout.SetSpacing(2 * 2, 2 * 2);
			new BorderData(CustomTabControl, BorderLayoutPosition.Center).Layout = layout;

			Size = layout.PreferredContainerSize;
		}

		public NozzleAbandonControl_Print NozzleAbandonControl_Print
		{
			get
			{
				if (_nozzleAbandonControl_Print == null)
				{
					_nozzleAbandonControl_Print = new NozzleAbandonControl_Print();
				}

				return _nozzleAbandonControl_Print;
			}
		}

		public SettingControl_NozzleAbandon SettingControl_NozzleAbandon
		{
			get
			{
				if (_settingControl_NozzleAbandon == null)
				{
					_settingControl_NozzleAbandon = new SettingControl_NozzleAbandon();
				}

				return _settingControl_NozzleAbandon;
			}
		}

		/// <summary>
		/// Built once on first access, in a fixed order: the Print page, then the Setting page.
		/// Page titles come from the localized string resources, and each page's client size starts
		/// out equal to its wrapped container.
		/// </summary>
		public TabControl CustomTabControl
		{
			get
			{
				if (_customTabControl == null)
				{
					_customTabControl = new TabControl();
					_customTabControl.Font = GlobalOption.Instance.Font;

					TabPage tabPage = null;
					// 1
					var controlContainerView = ControlContainerView.CreateControlContainerView(NozzleAbandonControl_Print);
					controlContainerView.Dock = DockStyle.Fill;
					tabPage = new TabPage();
					tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);
					tabPage.ClientSize = controlContainerView.Size;
					tabPage.Controls.Add(controlContainerView);
					System.Drawing.Size size = new System.Drawing.Size(100, 100);
					// The tab control is widened and heightened to the larger of its current size
					// and the new page's size. For example, a 300x200 tab control and a 350x180
					// page give 350x200, so the control never shrinks as pages are added.
					size.Width = Math.Max(_customTabControl.Width, tabPage.Width);
					size.Height = Math.Max(_customTabControl.Height, tabPage.Height);
					_customTabControl.ClientSize = size;
					_customTabControl.TabPages.Add(tabPage);
					// 2
					controlContainerView = ControlContainerView.CreateControlContainerView(SettingControl_NozzleAbandon);
					controlContainerView.Dock = DockStyle.Fill;
					tabPage = new TabPage();
					tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting);
					tabPage.ClientSize = controlContainerView.Size;
					tabPage.Controls.Add(controlContainerView);
					// The same growth rule is applied again for the Setting page, keeping
					// whichever of the two pages is larger in each dimension.
					size.Width = Math.Max(_customTabControl.Width, tabPage.Width);
					size.Height = Math.Max(_customTabControl.Height, tabPage.Height);
					_customTabControl.ClientSize = size;
					_customTabControl.TabPages.Add(tabPage);
				}

				return _customTabControl;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
