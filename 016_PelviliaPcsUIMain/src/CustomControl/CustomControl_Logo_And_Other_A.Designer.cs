namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    partial class CustomControl_Logo_And_Other_A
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomControl_Logo_And_Other_A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomControl_Logo_And_Other_A";
            this.Size = new System.Drawing.Size(150, 17);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
