/*
 * A resizable dialog that fills its client area with a PWCConfigToolControl and turns head
 * protection off while it is open. The constructor runs the designer's InitializeComponent and
 * then Initialize, which replaces the font, scaling mode and title, wires the form events and adds
 * the hosted control. On Load the form reads the head-protect enable flag from PWCControllerDLL,
 * switches it off if it was on and records that in NeedRestore_HeadProtectEnable. On FormClosed it
 * switches the flag back on only when that record is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using log4net.Config;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing.Imaging;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	public class PWCConfigToolForm : Form
	{
		#region 构造 & 析构

		public PWCConfigToolForm()
		{
			// Must run before Initialize, because InitializeComponent creates components and sets
			// AutoScaleMode and a placeholder title that Initialize then overwrites.
			this.InitializeComponent();
			this.Initialize();
		}

		#endregion

		#region 变量

		ILog _log;
		/// <summary>
		/// Set by the Load handler and read by the FormClosed handler; true means this form turned
		/// head protection off and must turn it back on.
		/// </summary>
		bool _needRestore_HeadProtectEnable;

		#endregion

		#region 属性

		/// <summary>
		/// 日志属性
		/// </summary>
		private ILog log
		{ 
			get 
			{
				if (_log == null)
				{					
					// Inside this getter, GetCurrentMethod is the getter itself, so DeclaringType
					// names this form class; the logger is looked up once and cached in _log.
					string typeString = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(typeString);
				}
				return _log;
			} 
		}

		/// <summary>
		/// 是否需要恢复NeedRestore_HeadProtectEnable
		/// </summary>
		public bool NeedRestore_HeadProtectEnable
		{
			get { return _needRestore_HeadProtectEnable; }
			set { _needRestore_HeadProtectEnable = value; }
		}

		#endregion

		#region 初始化

		/// <summary>
		/// 初始化
		/// </summary>
		private void Initialize()
		{
			//字体
			this.Font = GlobalOption.Instance.Font;
			// Replaces the Font scaling mode set in InitializeComponent, so the form is not
			// auto-scaled.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.FormBorderStyle = FormBorderStyle.Sizable;

			//标题
			List<string> titleList = new List<string>();
			titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Setting_PWC设置));
			titleList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.工具_通用工具));
			// The title joins the localized PWC-setting and general-tool strings, replacing the
			// designer's "PWCConfigForm".
			this.Text = LanguageResource.StringConnect(titleList);

			this.StartPosition = FormStartPosition.CenterParent;
			this.FormClosing += new FormClosingEventHandler(this.PWCConfigToolForm_FormClosing);
			this.FormClosed += new FormClosedEventHandler(PWCConfigToolForm_FormClosed);
			this.Load += new EventHandler(PWCConfigToolForm_Load);
			this.Disposed += new EventHandler(PWCConfigToolForm_Disposed);

			this.Initialize_Layout();
		}

        void PWCConfigToolForm_Disposed(object sender, EventArgs e)
        {
			
        }

		void PWCConfigToolForm_Load(object sender, EventArgs e)
		{
			// If protection is on when the form opens, it is disabled for as long as the dialog is
			// shown, and the flag records that it must be restored.
			if (PWCControllerDLL.HeadProtect_Enable_Get())
			{
				this.NeedRestore_HeadProtectEnable = true;

				PWCControllerDLL.HeadProtect_Enable_Set(false);
			}
			else
			{
				// Protection was already off, so there is nothing to restore and FormClosed leaves
				// it off.
				this.NeedRestore_HeadProtectEnable = false;
			}
		}

		void PWCConfigToolForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Restores only the state that Load changed: on→off→on, while off stays off.
			if (this.NeedRestore_HeadProtectEnable)
			{
				PWCControllerDLL.HeadProtect_Enable_Set(true);
			}
		}

		/// <summary>
		/// 窗口按X时,发送的消息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PWCConfigToolForm_FormClosing(object sender, FormClosingEventArgs e)
		{

		}



		#region Layout

		/// <summary>
		/// Layout初始化
		/// </summary>
		private void Initialize_Layout()
		{
			// The client area is first sized to the control's own size; Dock.Fill then makes the
			// control follow any later resizing of the sizable form.
			this.ClientSize = this.PWCConfigToolControl.Size;
			this.PWCConfigToolControl.Dock = DockStyle.Fill;
			this.Controls.Add(this.PWCConfigToolControl);
		}

		private PWCConfigToolControl PWCConfigToolControl
		{
			get
			{
				if (_pwcConfigToolControl == null)
				{
					_pwcConfigToolControl = new PWCConfigToolControl();
				}
				return _pwcConfigToolControl;
			}
		}

		#endregion




		#endregion

		#region 变量

		/// <summary>
		/// Created on the first read of the PWCConfigToolControl property, which happens in
		/// Initialize_Layout.
		/// </summary>
		PWCConfigToolControl _pwcConfigToolControl;

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			//
			// PWCConfigToolForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "PWCConfigForm";

		}
		#endregion
	}
}
