/*
 * Hosts a single MotorControl in a fixed-size dialog whose title is built by joining two localized
 * strings. The constructor runs the designer setup first and then Initialize, which overrides the
 * designer's title, start position and client size, so Initialize must stay after
 * InitializeComponent.
 */
namespace Pelvilia.Pcs.UI.Motion
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // For Logger
    using log4net;

    // For Log
    using Pelvilia.Pcs.DataType.Tools;
    using Pelvilia.Pcs.DataType.Option;
    using Pelvilia.Pcs.DataType.Option.Language;
    using Pelvilia.Pcs.DataType.DLLWrap;

    public class MotionTesterForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public MotionTesterForm()
            : base()
        {
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region MotorControl
        /// <summary>
        /// Created on first read of MotorControl; Initialize is the first reader, so the child
        /// exists once the constructor returns.
        /// </summary>
        private MotorControl _motorControl = null;

        public MotorControl MotorControl
        {
            get
            {
                if (_motorControl == null)
                {
                    _motorControl = new MotorControl();
                }
                return _motorControl;
            }
        }

        #endregion

        #region Initialize
        void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            List<string> titleInfo = new List<string>();
            titleInfo.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.enumSR_171_MotorTest));  //电机测试
            titleInfo.Add(FirstConfigDLL.LocalString_StringResource_Get_W(Pelvilia.Pcs.DataType.Option.Language.EStringResourceId.enumSR_279_TestTool));            //测试工具
            this.Text = LanguageResource.StringConnect(titleInfo);
            // Replaces the designer's CenterScreen so the tester opens centred over the window
            // that shows it.
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            FormClosed += new FormClosedEventHandler(MotionTesterForm_FormClosed);
            this.Disposed += new EventHandler(MotionTesterForm_Disposed);

            // The child is added before sizing so the form's client area is fitted to the
            // control's own size, replacing the designer's 690x392.
            this.Controls.Add(this.MotorControl);
            this.ClientSize = this.MotorControl.Size;
        }

        void MotionTesterForm_Disposed(object sender, EventArgs e)
        {
            // Removing with a freshly built delegate works because delegates for the same method
            // and target compare equal.
            FormClosed -= new FormClosedEventHandler(MotionTesterForm_FormClosed);
            this.Disposed -= new EventHandler(MotionTesterForm_Disposed);
        }

        void MotionTesterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; MotorControl sits in Controls and is
            // disposed along with the form by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 392);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MotionTesterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MotionTesterForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
