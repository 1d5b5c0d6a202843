/*
 * A WinForms control that shows the X and Y motor positions as two centered labels, refreshed once
 * a second. A timer created on first access raises Elapsed, and the handler wraps both label
 * updates in a delegate passed to BeginInvoke_Custom. Each refresh queries the motor position
 * through the DLL wrapper, converts counts to millimeters and then to the user's current length
 * unit. The labels and timer are created lazily through their properties, and the Disposed event
 * stops the timer.
 */
using System;
using System.Timers;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.Timer;
using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Preference = Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class MotorPositionControl : UserControl
    {
        private TimerIgnoreRunTime _timer;
        private Label _content_Label_X;
        private Label _content_Label_Y;
        private System.ComponentModel.IContainer components;

        #region 构造

        public MotorPositionControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that its AutoScaleMode.None replaces the Font mode
            // set there.
            Initialize();
        }

        private void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            // Stops the repeating timer when the control is disposed, so no more ticks queue label
            // updates for it.
            this.Disposed += new EventHandler(MotorPositionControl_Disposed);

            Initialize_Layout();
            Initialize_Timer();

        }

        private void MotorPositionControl_Disposed(object sender, EventArgs e)
        {
            Timer.Stop();
        }

        #endregion

        #region 定时器

        private void Initialize_Timer()
        {
            Timer.Start();
        }

        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new TimerIgnoreRunTime();
                    // With AutoReset set to true, Elapsed repeats every 1000 ms until Stop is
                    // called.
                    _timer.Interval_Milliseconds = 1000;
                    _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
                    _timer.AutoReset = true;
                }
                return _timer;
            }
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Both DisplayText getters are read inside this delegate, so the DLL position queries
            // run when the delegate runs, not directly on the timer's thread.
            MethodInvoker mtd = new MethodInvoker(() =>
            {
                Content_Label_X.Text = DisplayText_X;
                Content_Label_Y.Text = DisplayText_Y;
            });
            this.BeginInvoke_Custom(mtd);
        }

        #endregion

        #region 布局

        private void Initialize_Layout()
        {
            // Uses two columns, so the X and Y labels sit side by side in one row.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetMargins(4, 4, 4, 4);
            layout.SetSpacing(4, 4);
            
            new GridData(Content_Label_X, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };
            new GridData(Content_Label_Y, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true) { Layout = layout };

            // Sizes the control from the layout's preferred size, which depends on how the labels
            // were sized when they were created.
            this.Size = layout.PreferredContainerSize;
        }

        public Label Content_Label_X
        {
            get
            {
                if (_content_Label_X == null)
                {
                    _content_Label_X = new Label();
                    _content_Label_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // Appends a wide sample number before calling the font and size adjustment, so
                    // the label is sized for long values, for example "X(mm): 99999.9". The real
                    // text is set again afterwards.
                    _content_Label_X.Text = DisplayText_X + 99999.9;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_content_Label_X);
                    _content_Label_X.Text = DisplayText_X;
                }
                return _content_Label_X;
            }
        }

        public Label Content_Label_Y
        {
            get
            {
                if (_content_Label_Y == null)
                {
                    _content_Label_Y = new Label();
                    _content_Label_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    _content_Label_Y.Text = DisplayText_Y + 99999.9;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_content_Label_Y);
                    _content_Label_Y.Text = DisplayText_Y;
                }
                return _content_Label_Y;
            }
        }

        private string DisplayText_X
        {
            get
            {
                string displayText = "X(" + Preference.LengthUnitHelper.Abbreviation_Of_CurLengthUnit + "): ";

                int pos = 0;
                // When the read fails, only the prefix is shown, such as "X(mm): ".
                bool result =Command_CommonDLL.MotorPosition_X_Get(ref pos, false, 100u, IntPtr.Zero);
                if (result)
                {
                    // Position divided by the maximum X resolution gives inches, and multiplying
                    // by 25.4 gives millimeters. For example, 1440 / 720 = 2 inches, which is 50.8
                    // mm. "0.##" prints at most two decimals.
                    float tmpInch = (float)pos / GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f;
                    displayText += Preference.LengthUnitHelper.Millimeter_2_CurrentUnitValue(tmpInch).ToString("0.##");
                }
               
                return displayText;
            }
        }

        private string DisplayText_Y
        {
            get
            {
                string displayText = "Y(" + Preference.LengthUnitHelper.Abbreviation_Of_CurLengthUnit + "): ";

                int pos = 0;
                bool result = Command_CommonDLL.MotorPosition_Y_Get(ref pos, false, 100u, IntPtr.Zero);
                if (result)
                {
                    SSingleStepParam baseParam = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();
                    // Computes Y steps per inch as pulse / (headNozzle / headResolutionY), and the
                    // int cast truncates the result. For example, with pulse 1000, nozzle 180 and
                    // resolution 360: 180 / 360 = 0.5, so 1000 / 0.5 = 2000 steps per inch.
                    int baseYPrinterStep = (int)((float)(baseParam.pulse) / ((float)baseParam.headNozzle / GlobalConfigDLL.CartInfo_HeadResolution_Y_Get()));
                    float tmpInch = (float)pos / baseYPrinterStep * 25.4f;
                    displayText += Preference.LengthUnitHelper.Millimeter_2_CurrentUnitValue(tmpInch).ToString("0.##");
                }

                return displayText;
            }
        }

        #endregion

        #region VS IDE生成代码
        /// <summary>
        /// Disposes the designer container. Stopping the timer is handled separately by the
        /// Disposed handler.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }

}
