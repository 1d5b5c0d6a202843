/*
 * A WinForms user control for one probe head's voltage correction. It collects two averaged sample
 * readings each for the left and right side in text boxes and turns each pair into a slope and
 * offset. The "Correct" button sends those values to the device via
 * NetworkCommonDLL.VoltageCorrect. SetVoltage separately sends one output voltage to the same head
 * through Command_NormalDLL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;

namespace Pelvilia.Pcs.UI.HeadSetting.CorrectVoltage
{
    public class CorrectVoltage_HeadControl : UserControl
    {

        #region ===private members====
        /// <summary>
        /// Created on first use by the log property; don't read it directly.
        /// </summary>
        private ILog _log;

        /// <summary>
        /// Used as the device head id in both DLL calls and in the group box title.
        /// </summary>
        private int _headId ;

        private System.ComponentModel.IContainer components;
        private TextBox _control_Left_v1 = new TextBox();
        private TextBox _control_Left_v2 = new TextBox();
        private TextBox _control_Right_v1 = new TextBox();
        private TextBox _control_Right_v2 = new TextBox();


        #endregion

        #region ===constructors and destructor===

        public CorrectVoltage_HeadControl(int headId)
        {
            InitializeComponent();

            // HeadId must be set before Initialize, because Initialize_Layout reads it for the
            // group box caption.
            this.HeadId = headId;

            this.Initialize();
        }

        #endregion


        #region ===private methods====
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    // The logger is named after the declaring type, so every instance shares the
                    // same logger category.
                    string clzName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(clzName); ;
                }

                return _log;
            }
        }

        private void Initialize()
        {
            this.Load += CorrectVoltage_HeadControl_Load;
            this.Disposed += CorrectVoltage_HeadControl_Disposed;
            Initialize_Layout();
        }



        /// <summary>
        /// Removes the two handlers added in Initialize, so the control no longer references its
        /// own handlers after disposal.
        /// </summary>
        private void CorrectVoltage_HeadControl_Disposed(object sender, EventArgs e)
        {
            this.Load -= CorrectVoltage_HeadControl_Load;
            this.Disposed -= CorrectVoltage_HeadControl_Disposed;
        }


        private void CorrectVoltage_HeadControl_Load(object sender, EventArgs e)
        {
        }


        #endregion


        #region ===public Properties===
        public int HeadId
        {
            get { return _headId; }
            set { _headId = value; }
        }

        #endregion

        #region ===public methods====

        private void Initialize_Layout()
        {
            // ------global layout----------
            GroupBox groupBox = new GroupBox();
            groupBox.Text="Head " + this.HeadId.ToString();
            // A four-column grid. Row one is the VL label, v1, and v2 spanning two columns. Row
            // two is the VR label, v1, v2 and the Correct button.
            GridLayout layout = new GridLayout(groupBox, 4);

            new GridData( new Label{Text="VL",Width=80}) { Layout = layout };

            this.Control_Left_v1.Width = 80;
            new GridData(this.Control_Left_v1) { Layout = layout };

            this.Control_Left_v2.Width = 80;
            new GridData(this.Control_Left_v2) { Layout = layout,HorizontalSpan = 2};
            
            new GridData(new Label{Text = "VR",Width=80}) { Layout = layout };

            this.Control_Right_v1.Width = 80;
            new GridData(this.Control_Right_v1) { Layout = layout };

            this.Control_Right_v2.Width = 80;
            new GridData(this.Control_Right_v2) { Layout = layout,};

            var buttonCorrect = new Button{Text="Correct",Width=80};
            buttonCorrect.Click += new EventHandler(buttonCorrect_Click);
            new GridData(buttonCorrect) { Layout = layout };

            // Sizing the group box to the grid's preferred size, then the control to the group
            // box, replaces the 407x229 size set in InitializeComponent.
            groupBox.ClientSize = layout.PreferredContainerSize;
            
            this.Size = groupBox.Size;
            
            this.Controls.Add(groupBox);

        }

        void buttonCorrect_Click(object sender, EventArgs e)
        {
            Correct();
        }

        public TextBox Control_Left_v1
        {
            get { return _control_Left_v1; }
        }

        public TextBox Control_Left_v2
        {
            get { return _control_Left_v2; }
        }

        public TextBox Control_Right_v1
        {
            get { return _control_Right_v1; }
        }

        public TextBox Control_Right_v2
        {
            get { return _control_Right_v2; }
        }

        //设置探头输出电压
        public bool SetVoltage(float vol)
        {
            // The same voltage fills both entries of a two-element array.
            List<float> voltage = new List<float>();
            voltage.Add(vol);
            voltage.Add(vol);

            bool ret = false;
            // The result depends only on VoltageSet's return value; ret is not consulted.
            if (!Command_NormalDLL.VoltageSet(HeadId, voltage.ToArray(), 200,
                                              ref ret))
                //彻底关掉探头高压200ms
            {
                return false;
            }

            return true;
        }

        private float GetControlValue(TextBox textBox)
        {
            float val = 0;

            try
            {
                // If parsing fails, the error is logged and shown, and 0 is returned. An empty box
                // therefore reads as 0, and two such boxes make the pair equal, so Correct stops.
                val = Single.Parse(textBox.Text);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, "Tip");
            }

            return val;
        }


        public bool Correct()
        {
            // A - B = 2319 - 734 = 1585 and is the same for both sides.
            const double A = 2949.0 - 630.0;
            const double B = 734.0;


            //左探头输入电压1输入平均采样值
            var left_vol1 = GetControlValue(this.Control_Left_v1);

            //左探头输入电压2输入平均采样值
            var left_vol2 = GetControlValue(this.Control_Left_v2);

            // Single.Epsilon is the smallest positive float, so this check only stops the call
            // when the two readings are exactly equal. This avoids dividing by zero on the next
            // line.
            if (Math.Abs(left_vol2 - left_vol1) <= Single.Epsilon)
                return false;

            // The +0.5 followed by the truncating cast rounds positive results to the nearest
            // integer. For example, left_vol1=10 and left_vol2=20 give a = 1024*1585/10+0.5 =
            // 162304.5, which becomes 162304. They give b = 1024*(20*2319-10*734)/1585+0.5 ≈
            // 25222.56, which becomes 25222.
            var a = 1024 * (A - B) / (left_vol2 - left_vol1) + 0.5;

            if (Math.Abs(A - B) <= Single.Epsilon)
                return false;

            var b = 1024 * (left_vol2 * A - left_vol1 * B) / (A - B) + 0.5;

            //右探头输入电压1输入平均采样值
            var right_vol1 = GetControlValue(this.Control_Right_v1);

            //右探头输入电压2输入平均采样值
            var right_vol2 = GetControlValue(this.Control_Right_v2);

            // As on the left side, identical right readings return false before any device call.
            if (Math.Abs(right_vol2 - right_vol1) <= Single.Epsilon)
                return false;

            var c = 1024 * (A - B) / (right_vol2 - right_vol1) + 0.5;

            var d = 1024 * (right_vol2 * A - right_vol1 * B) / (A - B) + 0.5;

            // a and c are sent as uint, and b and d as ushort. The method returns false and logs
            // the error if the device call fails.
            if (!NetworkCommonDLL.VoltageCorrect((uint) HeadId, (uint) a, (ushort) b,
                                                 (uint) c, (ushort) d))
            {
                log.Error("NetworkCommonDLL.VoltageCorrect(...) error.");
                return false;
            }

            return true;
        }


        #endregion

        #region ===Component Designer generated code===

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // CorrectVoltage_HeadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CorrectVoltage_HeadControl";
            this.Size = new System.Drawing.Size(407, 229);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
