namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    partial class SpitParamSettingControl
    {
        /// <summary>
        /// 设计器容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            // SpitParamSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SpitParamSetting";
            this.Size = new System.Drawing.Size(626, 361);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
