/*
 * Builds a fixed set of check boxes, one per CheckBoxParam, and arranges them in a grid with a set
 * column count, optionally inside a titled group box. The constructor stores the parameter list
 * and the settings object. Initialize then applies the settings font before Initialize_Layout
 * creates the boxes, hands each one to a GridLayout and sizes the container from the layout's
 * preferred size. Each check box keeps its CheckBoxParam in Tag, and GetCheckBox uses that later
 * to find the box for a given parameter.
 */
namespace Pelvilia.Common.UI.CustomCheckBoxSet
{
    /// <summary>
    /// Summary description for CheckBoxCollectionControl.
    /// </summary>
    public class CheckBoxCollectionControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Settings read during layout: the font, the column count, and whether to use a group box
        /// and what its title is.
        /// </summary>
        private CheckBoxCollectionControlParam _checkBoxCollectionControlParam = null;
        private System.Collections.Generic.List<CheckBoxParam> _checkBoxParamList = null;

        /// <summary>
        /// Created up front so Initialize_Layout can add to it during construction; it holds the
        /// boxes in the order of CheckBoxParamList.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.CheckBox> _checkBoxList = new System.Collections.Generic.List<System.Windows.Forms.CheckBox>();

        public CheckBoxCollectionControl( System.Collections.Generic.List<CheckBoxParam> checkBoxParamList, CheckBoxCollectionControlParam checkBoxCollectionControlParam)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Both values must be set before Initialize, which reads them; a null list or a null
            // settings object makes construction throw.
            this.CheckBoxParamList = checkBoxParamList;
            this.CheckBoxCollectionControlParam = checkBoxCollectionControlParam;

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

        #region Code

        private void Initialize()
        {
            //Set Checkbox's Font
            this.Font = this.CheckBoxCollectionControlParam.Font;


            this.Initialize_Layout();
        }


        private void Initialize_Layout()
        {
            // Without a group box, the grid is laid out directly on this control.
            System.Windows.Forms.Control parentControl = this;

            if( this.CheckBoxCollectionControlParam.UseContainer_GroupBox)
            {
                System.Windows.Forms.GroupBox groupBox = new System.Windows.Forms.GroupBox();
                groupBox.Text = this.CheckBoxCollectionControlParam.GroupBox_Text;
                groupBox.Font = this.CheckBoxCollectionControlParam.Font;

                parentControl = groupBox;
            }
   

            // When a group box is used, the layout is bound to it, so the boxes are arranged
            // inside the group box rather than on this control.
            Pelvilia.Common.UI.Layout.GridLayout layout = new Pelvilia.Common.UI.Layout.GridLayout( parentControl, this.CheckBoxCollectionControlParam.ColumnCount);

            layout.SetSpacing( 4, 4);

            if( this.CheckBoxCollectionControlParam.UseContainer_GroupBox)
            {
                // The margins of 8 on each side apply only inside the group box.
                layout.SetMargins( 8, 8, 8, 8);
            }

            foreach( CheckBoxParam item in this.CheckBoxParamList)
            {
                System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
                // Tag holds the parameter object itself, so later lookups match by reference.
                checkBox.Tag = item;
                this.CheckBoxList.Add( checkBox);

                checkBox.Text = item.Text;
                // Each box's own font overrides the control-wide font set in Initialize.
                checkBox.Font = item.Font;
                // An empty proposed size asks for the size that the text and font need, so each
                // box is sized before the layout uses it.
                checkBox.Size = checkBox.GetPreferredSize( System.Drawing.Size.Empty);

                checkBox.Checked = item.Checked;
                checkBox.Enabled = item.Enabled;

                new Pelvilia.Common.UI.Layout.GridData( checkBox, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Left, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
            }

            // With no group box this sizes the user control itself; otherwise it sizes the group
            // box, and the control is sized to match below.
            parentControl.Size = layout.PreferredContainerSize;

            if( this.CheckBoxCollectionControlParam.UseContainer_GroupBox)
            {
                //Maximize groupBoxSign size.
                parentControl.Dock = System.Windows.Forms.DockStyle.Fill;
        
                //用户控件的Size保证控件容纳GroupBox及其控制的控件.
                this.Size = parentControl.Size;
                // The group box is added after this.Size has been made equal to its size, so Fill
                // docking keeps it at the size the layout computed.
                this.Controls.Add( parentControl);
            }
        }


        public System.Windows.Forms.CheckBox GetCheckBox( CheckBoxParam param)
        {
            foreach( System.Windows.Forms.CheckBox item in this.CheckBoxList)
            {
                // Tag is typed as object, so == compares references. A different CheckBoxParam
                // with the same text does not match, and if one instance appears twice in the list
                // the first box is returned. A null result means no box was built for that
                // parameter.
                if( item.Tag == param)
                {
                    return item;
                }
            }

            return null;
        }

        #endregion

        #region Properties

        private CheckBoxCollectionControlParam CheckBoxCollectionControlParam
        {
            get
            {
                return _checkBoxCollectionControlParam;
            }
            set
            {
                _checkBoxCollectionControlParam = value;
            }
        }
        

        /// <summary>
        /// Replacing the list after construction does not rebuild the boxes, which were created
        /// from the list given to the constructor.
        /// </summary>
        public System.Collections.Generic.List<CheckBoxParam> CheckBoxParamList
        {
            get
            {
                return _checkBoxParamList;
            }
            set
            {
                _checkBoxParamList = value;
            }
        }


        /// <summary>
        /// Returns the live list, so callers that add or remove entries also change what
        /// GetCheckBox searches.
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Forms.CheckBox> CheckBoxList
        {
            get
            {
                return _checkBoxList;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


    }
}
