namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    partial class ImportantSettingControl_A
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImportantSettingControl_A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImportantSettingControl_A";
            this.Size = new System.Drawing.Size(150, 64);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
