/*
 * A fixed-size dialog that shows one AdvancedSettingControl above a right-aligned Close button in
 * a single-column grid. Its title and button text come from FirstConfigDLL string resources, and
 * its size is taken from the layout once both controls are attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;


namespace Pelvilia.Pcs.UI.Config {
	public partial class AdvancedSettingForm : Form {
		private Button _button_Close;
		private AdvancedSettingControl _advancedSettingControl;

		public AdvancedSettingForm() {
			InitializeComponent();
			Initialize();
		}
		private void Initialize() {
			this.Text = FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Advanced_Setting );
			this.Font = GlobalOption.Instance.Font;
			this.AutoScaleMode = AutoScaleMode.None;

			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle =  FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;

			Initialize_Layout();
		}

		/// <summary>
		/// The margins and spacing are set before any cell is added, and the form is sized last so
		/// the size covers both rows.
		/// </summary>
		private void Initialize_Layout() {
			GridLayout gl = new GridLayout(this, 1);
			gl.SetMargins(8, 8, 8, 8);
			gl.SetSpacing(4, 4);

			GridData gd = new GridData(AdvancedSettingControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center);
			gd.Layout = gl;
			gd = new GridData(Button_Close, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false);
			gd.Layout = gl;

			this.Size = gl.PreferredContainerSize;
		}


		/// <summary>
		/// Created on first access with localized text, and sized by GlobalOption to fit that text;
		/// its Click handler closes the form.
		/// </summary>
		public Button Button_Close {
			get {
				if( _button_Close == null ) {
					_button_Close = new Button();
					_button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W( EStringResourceId.Close );
					GlobalOption.Instance.SetFont_AdjustControlSize( _button_Close );
					_button_Close.Click += new EventHandler( _button_Close_Click );
				}
				return _button_Close;
			}
		}

		private void _button_Close_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Building the inner control starts its own layout in its constructor, so its size is
		/// known when this form's grid is measured.
		/// </summary>
		public AdvancedSettingControl AdvancedSettingControl {
			get {
				if( _advancedSettingControl == null ) {
					_advancedSettingControl = new AdvancedSettingControl( );
				}
				return _advancedSettingControl;
			}
		}
	}
}
