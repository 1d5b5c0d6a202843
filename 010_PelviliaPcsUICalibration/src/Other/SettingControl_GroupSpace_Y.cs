/*
 * Provides a user control with no child controls. The constructor runs only the designer
 * initialization, which creates the components container and selects font-based auto-scaling.
 * Dispose releases that container before handing off to the base disposal.
 */
using Pelvilia.Common.Tools;
using log4net;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration.Other
{
    public class SettingControl_GroupSpace_Y : UserControl
    {
        private IContainer components = null;

        public SettingControl_GroupSpace_Y()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">为 true 则释放托管资源和非托管资源；为 false 则仅释放非托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
