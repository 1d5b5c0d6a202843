/*
 * Modal dialog that wraps CopyCleanParamControl. Its OK and Cancel buttons only set DialogResult,
 * which closes a form shown with ShowDialog and tells the caller which one was pressed. The caller
 * then reads the choice from the CopyCleanParamControl property. The title is localized, and the
 * window opens centered on its parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class Form_CopyCleanParam : Form
    {
        private System.ComponentModel.IContainer components;

        public Form_CopyCleanParam()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the localized title replaces the fixed Text set
            // there.
            Initialize();
        }

        private void Initialize()
        {
            this.Text =  FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.TH_PWC_PWC);
            this.StartPosition = FormStartPosition.CenterParent;
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout gridLayout_main = new GridLayout(this, 1);

            new GridData(this.CopyCleanParamControl).Layout = gridLayout_main;

            // The form takes the preferred size of its one-cell grid, so it fits the wrapped
            // panel.
            this.Size = gridLayout_main.PreferredContainerSize;
        }

         CopyCleanParamControl _copyCleanParamControl;
         public CopyCleanParamControl CopyCleanParamControl
         {
             get
             {
                 if (_copyCleanParamControl == null)
                 {
                     // The button handlers are attached when the panel is created, and the panel
                     // is created once, so each handler is added once.
                     _copyCleanParamControl = new CopyCleanParamControl();
                     _copyCleanParamControl.Button_OK.Click += this.Button_OK_Click;
                     _copyCleanParamControl.Button_Cancel.Click += Button_Cancel_Click;
                 }
                 return _copyCleanParamControl;
             }
         }

         void Button_Cancel_Click(object sender, EventArgs e)
         {
             this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         }

         void Button_OK_Click(object sender, EventArgs e)
         {
             this.DialogResult = System.Windows.Forms.DialogResult.OK;
         }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form_CopyCleanParam";
        }
    }
}
