/*
 * Builds a user control that gathers the main print settings into one grid layout, adding some
 * sub-controls only when global configuration says they apply. The constructor runs designer setup
 * and then Initialize, which places children through lazily created properties, so each child is
 * built the first time the layout asks for it. The config-type combo box and the file-setting
 * check box read their starting state from GlobalConfigDLL and write user changes back to it. The
 * file-setting check box also decides whether the print direction control is enabled, and
 * PrintDirectionControl applies the same rule when it is first created.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.Option;
using Pelvilia.Pcs.UI.Config;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType;



namespace Pelvilia.Pcs.UI.Main.CustomControl
{
	/// <summary>
	/// Summary description for ImportantSettingControl.
	/// </summary>
	public class ImportantSettingControl : System.Windows.Forms.UserControl
	{
		// インスタンス変数
		private ConfigTypeControl _configTypeControl;
		/// <summary>
		/// Like the field above, these back the lazy properties below; each stays null until its
		/// getter first runs, and that one instance is returned on every later access.
		/// </summary>
		private ComboBoxEx _configType_Control;
		private Label _configType_Label;
		private CheckBox _useFileSetting_CheckBox;
		private PrintDirectionControl _printDirectionControl;
		private PassNumControl _passNumControl;
		private PrintSpeedControl _printSpeedControl;
		private StepCorrectionControl _stepCorrectionControl;
		private BidirectionCorrectionControl _bidirectionCorrectionControl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ImportantSettingControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so the size computed from the layout replaces the
			// designer's 150x64 size.
			Initialize();
		}

		private void  Initialize()
		{
			// Transparent lets the parent's background show through behind the grouped controls.
			this.BackColor = Color.Transparent;
			Initialize_Layout(); // Layoutの初期化
		}


		// コントロールのレイアウトを初期化
		private void  Initialize_Layout()
		{
			// Layoutの作成&設定
			GridLayout layout = new GridLayout(this, 10);
			layout.SetSpacing(4, 4);                            // コントロール間のスペース
			layout.SetMargins(8, 8, 8, 8);                      // Margin


			#region 追加
			(new GridData(Config.Other.XOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			// The Y origin control is added only when the Y origin parameter reports that it
			// exists.
			if(GlobalConfigDLL.OriginParam_Y_Get().exist)
			{
				(new GridData(Config.Other.YOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			}
			// The Z origin control is added only when the Z axis supports head up/down.
			if(GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
			{
				(new GridData(Config.Other.ZOriginControl.Instance, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			}
			// Step and bidirectional correction controls appear only when the UI configuration
			// enables them; otherwise their properties are never touched and they are never
			// created.
			if(GlobalConfigDLL.DPConfig_ShowUI_StepCorrection_Get())
			{
				(new GridData(this.StepCorrectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			}
			if(GlobalConfigDLL.DPConfig_ShowUI_BidirCorrection_Get())
			{
				(new GridData(this.BidirectionCorrectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			}
			(new GridData(this.PrintSpeedControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			(new GridData(this.PassNumControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			(new GridData(this.PrintDirectionControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			(new GridData(this.UseFileSetting_CheckBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, false, false)).Layout = layout;
			// The config type control is the only child placed with horizontal Fill alignment, so
			// it stretches across its cell.
			if(GlobalConfigDLL.DPConfig_MediaTypeOnImportantSetting_Get())
			{
				(new GridData(this.ConfigTypeControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true)).Layout = layout;
			}
			#endregion 追加
			

			// Must come after every GridData is registered, so the preferred size counts all rows
			// added by the conditions above.
			this.Size = layout.PreferredContainerSize;
		}

        public ConfigTypeControl ConfigTypeControl
        {
            get
            {
                if (_configTypeControl == null)
                {
					_configTypeControl = new ConfigTypeControl();
                }
                return _configTypeControl;
            }
        }

		public ComboBoxEx ConfigType_Control
		{
			get
			{
				if(_configType_Control == null)
				{
					_configType_Control = new ComboBoxEx();
					// DropDownList lets the user pick only names from the supported list, with no
					// free text.
					_configType_Control.DropDownStyle = ComboBoxStyle.DropDownList;		// 選択のみ


					Reload_ConfigType_2_Control(_configType_Control);

					GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Control);
				}
				return _configType_Control;
			}

		}

		private void Reload_ConfigType_2_Control(ComboBoxEx configType_Control)
		{
			// The handler is detached while items are cleared and refilled, so intermediate
			// selections are not written back to the configuration; removing a handler that is not
			// attached has no effect, so this also works on the first fill.
			configType_Control.SelectedIndexChanged-=new EventHandler(_configType_Control_SelectedValueChanged);


			// 初期化
			configType_Control.Items.Clear();

			// ConfigType_ControlにConfigTypeを追加
			int count = GlobalConfigDLL.ConfigType_Support_Count_Get();
			for(int i = 0; i < count; i++)
			{
				string name = GlobalConfigDLL.ConfigType_Support_Name_Get(i);
				configType_Control.Items.Add(name);
			}
			// ConfigType_ControlにConfigTypeを選択中にする
			configType_Control.SelectedItem = GlobalConfigDLL.ConfigType_Current_Name_Get();

			// Reattached only after the current name is selected, so only later user changes reach
			// the handler.
			configType_Control.SelectedIndexChanged+=new EventHandler(_configType_Control_SelectedValueChanged);

		}

		private void _configType_Control_SelectedValueChanged(object sender, EventArgs e)
		{
			// Writes the chosen name back as the current config type; the property returns the
			// already built combo box.
			GlobalConfigDLL.ConfigType_Current_Name_Set(ConfigType_Control.SelectedItem as string);
		}

		public Label ConfigType_Label
		{
			get
			{
				if(_configType_Label == null)
				{
					_configType_Label = new Label();
					List<string> message = new List<string>();
					// The label text is the localized caption followed by the colon-and-space
					// string, joined by StringConnect.
					message.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_MainFrm_Label_Control_ConfigType_Jpn));
					message.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Common_ColonAndSpaceEveryLanguage));
					_configType_Label.Text = LanguageResource.StringConnect(message);

					GlobalOption.Instance.SetFont_AdjustControlSize(_configType_Label);
				}
				return _configType_Label;
			}


		}

		public CheckBox UseFileSetting_CheckBox
		{
			get
			{
				if(_useFileSetting_CheckBox == null)
				{
					_useFileSetting_CheckBox = new CheckBox();
					List<string> message = new List<string>();
					// The check box text is head, colon-and-space, then tail, joined in that
					// order.
					message.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_MainFrm_CheckBox_UseFileSetting_Head));
					message.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Common_ColonAndSpaceEveryLanguage));
					message.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_MainFrm_CheckBox_UseFileSetting_Tail));
					_useFileSetting_CheckBox.Text = LanguageResource.StringConnect(message);

					GlobalOption.Instance.SetFont_AdjustControlSize(_useFileSetting_CheckBox);
					// The initial state is set before the handler is attached, so this assignment
					// does not write back to the configuration.
					_useFileSetting_CheckBox.Checked = GlobalConfigDLL.BasicConfig_UseRipFileSetting_Get();
					_useFileSetting_CheckBox.CheckedChanged += _useFileSetting_CheckBox_CheckedChanged;


					
				}
				return _useFileSetting_CheckBox;
			}
		}
		void _useFileSetting_CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// After storing the new value, the enable state is driven by the value read back from
			// the configuration rather than by Checked directly.
			GlobalConfigDLL.BasicConfig_UseRipFileSetting_Set(UseFileSetting_CheckBox.Checked);
			// RipFile設定ありなら印刷方向ラジオは使わない
			bool useRipFileSetting = GlobalConfigDLL.BasicConfig_UseRipFileSetting_Get();
			// For example, checking the box stores true, useRipFileSetting becomes true, and
			// PrintDirectionControl is disabled; unchecking enables it again.
			PrintDirectionControl.Enabled = ! useRipFileSetting;

		}

        public PrintDirectionControl PrintDirectionControl
        {
            get
            {
                if (_printDirectionControl == null)
                {
					_printDirectionControl = new PrintDirectionControl();
					// RipFile設定ありなら印刷方向ラジオは使わない
					bool useRipFileSetting = GlobalConfigDLL.BasicConfig_UseRipFileSetting_Get();
					// The same rule is applied on creation, so the starting enable state matches
					// the stored setting before any check change happens.
					_printDirectionControl.Enabled = ! useRipFileSetting;
				}
                return _printDirectionControl;
            }
        }

		public PassNumControl PassNumControl
		{
			get
			{
				if(_passNumControl == null)
				{
					_passNumControl = new PassNumControl();
				}
				return _passNumControl;
			}
		}

		public PrintSpeedControl PrintSpeedControl
		{
			get
			{
				if(_printSpeedControl == null)
				{
					_printSpeedControl = new PrintSpeedControl();
				}
				return _printSpeedControl;
			}
		}

        /// <summary>
        /// In this control it is built only when the layout adds it, which depends on the step
        /// correction UI setting.
        /// </summary>
        public StepCorrectionControl StepCorrectionControl
        {
			get
			{
				if (_stepCorrectionControl == null)
				{
					_stepCorrectionControl = new StepCorrectionControl();
				}
				return _stepCorrectionControl;
			}
		}

        public BidirectionCorrectionControl BidirectionCorrectionControl
        {
			get
			{
				if (_bidirectionCorrectionControl == null)
				{
					_bidirectionCorrectionControl = new BidirectionCorrectionControl();
				}
				return _bidirectionCorrectionControl;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only for an explicit dispose; it stays null unless designer
			// components are added.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ImportantSettingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ImportantSettingControl";
			this.Size = new System.Drawing.Size(150, 64);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
