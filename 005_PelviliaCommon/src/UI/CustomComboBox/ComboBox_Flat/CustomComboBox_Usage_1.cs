/*
 * A demo form that adds two CustomComboBox controls with the same colours, font and three items,
 * placed one above the other. The first uses DropDown, so text can be typed into it, and
 * subscribes to SelectedValueChanged. The second uses DropDownList, so only listed items can be
 * chosen, and it has no handler.
 */
namespace Pelvilia.Common.UI.CustomComboBox.ComboBox_Flat
{
    /// <summary>
    /// Summary description for CustomComboBox_Usage_1.
    /// </summary>
    public class CustomComboBox_Usage_1 : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;

        public CustomComboBox_Usage_1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, so the designer settings are in place before the
            // combo boxes are added.
            Initialize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        private void Initialize()
        {
			Add_ComboBox_1();
			Add_ComboBox_2();
        }

		private void Add_ComboBox_1()
		{
			CustomComboBox control = new CustomComboBox();
			control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			control.BorderColor = System.Drawing.Color.DarkBlue;
			control.ArrowColor = System.Drawing.Color.DarkBlue;
			control.BackColor = System.Drawing.Color.White;

            control.DrawTriangleButtonBackground = false;

			// Each combo box gets its own 20-point Font object.
			control.Font = new System.Drawing.Font( "宋体", 20.0F);

			control.Items.Add("Item_1");
			control.Items.Add("Item_2");
			control.Items.Add("Item_3");

			// Only this combo box is wired up, so the handler runs only when its chosen value
			// changes.
			control.SelectedValueChanged += new System.EventHandler( this.control_SelectedValueChanged);

			control.Location = new System.Drawing.Point(100, 100);
			this.Controls.Add( control);

		}


        private void control_SelectedValueChanged( object sender, System.EventArgs e)
        {
            // sender is the combo box this handler was attached to in Add_ComboBox_1, so the cast
            // holds. SelectedItem is one of the three strings, or null when the typed text matches
            // no item.
            object selectedItem = ((CustomComboBox)sender).SelectedItem;
        }


		private void Add_ComboBox_2()
		{
			CustomComboBox control = new CustomComboBox();
			// DropDownList blocks typing, so the selection can only be one of the three added
			// items.
			control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			control.BorderColor = System.Drawing.Color.DarkBlue;
			control.ArrowColor = System.Drawing.Color.DarkBlue;
			control.BackColor = System.Drawing.Color.White;

            control.DrawTriangleButtonBackground = false;

			control.Font = new System.Drawing.Font( "宋体", 20.0F);

			control.Items.Add("Item_1");
			control.Items.Add("Item_2");
			control.Items.Add("Item_3");


			// Placed 50 pixels below the first combo box, at the same X.
			control.Location = new System.Drawing.Point(100, 150);
			this.Controls.Add( control);

		}


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Usage_1";
        }
        #endregion
    }
}
