/*
 * A monitor panel showing whether each of four fixed custom threads is busy. The outer control
 * builds one CustomThreadStatusControl_Single tile per thread in a ten-column grid. Each tile
 * labels itself with its enum name and starts a 100 ms auto-reset timer at construction. On every
 * tick the tile asks ThreadStatusMonitorDLL for its thread's busy flag and queues a color change
 * to the UI thread: red for busy, green otherwise. A tile's timer is stopped when that tile is
 * disposed.
 */
using log4net;
using System;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Config.Other
{
    public partial class CustomThreadStatusControl : UserControl
    {
        public CustomThreadStatusControl()
        {
            InitializeComponent();

            Initialize();
        }

        void Initialize()
        {
            Initialize_Layout();
        }

        void Initialize_Layout()
        {
            // Ten columns with zero margins. The four tiles added below all fit in one row.
            GridLayout layout_Root = new GridLayout(this, 10);
            layout_Root.SetMargins(0, 0, 0, 0);
            layout_Root.SetSpacing(4, 4);

            // A fixed list; each id gets its own tile, and each tile runs its own timer.
            ECustomThreadId[] threadIdArray = new ECustomThreadId[] { ECustomThreadId.CM_RecvThread, ECustomThreadId.CM_SendThread, ECustomThreadId.CM_BackgroundProcessThread, ECustomThreadId.CM_MessageProcessThread };
            foreach (ECustomThreadId threadIdTmp in threadIdArray)
            {
                new GridData(new CustomThreadStatusControl_Single(threadIdTmp), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout_Root;
            }   

            // 调整大小
            this.Size = layout_Root.PreferredContainerSize;
        }
    }

    public class CustomThreadStatusControl_Single : UserControl
    {
        #region constructor
        /// <summary>
        /// CustomThreadId is assigned before Initialize because the label created during layout
        /// reads it. Changing the property later does not update the label text.
        /// </summary>
        public CustomThreadStatusControl_Single(ECustomThreadId threadId)
        {
            InitializeComponent();
            
            CustomThreadId = threadId;

            Initialize();
        }
        #endregion

        #region override
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        private void Initialize()
        {
            this.Load += (CustomThreadStatusControl_Single_Load);
            this.Disposed += (CustomThreadStatusControl_Single_Disposed);

            Initialize_Layout();
            Initialize_Timer();
        }

        /// <summary>
        /// Stops polling so that ticks no longer queue color changes to a disposed tile.
        /// </summary>
        void CustomThreadStatusControl_Single_Disposed(object sender, EventArgs e)
        {
            TimerIgnoreRunTime.Stop();
        }
        void CustomThreadStatusControl_Single_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Polling starts at construction rather than on Load, so tiles poll even before they are
        /// shown.
        /// </summary>
        private void Initialize_Timer()
        {
            TimerIgnoreRunTime.Start();
        }

        TimerIgnoreRunTime _timerIgnoreRunTime;
        /// <summary>
        /// Created lazily with auto-reset and a 100 ms interval, which gives up to ten status polls
        /// per second per tile.
        /// </summary>
        public TimerIgnoreRunTime TimerIgnoreRunTime
        {
            get
            {
                if (_timerIgnoreRunTime == null)
                {
                    _timerIgnoreRunTime = new TimerIgnoreRunTime();
                    _timerIgnoreRunTime.AutoReset = true;
                    _timerIgnoreRunTime.Interval_Milliseconds = 100.0;
                    _timerIgnoreRunTime.Elapsed += (timer_Elapsed);
                }

                return _timerIgnoreRunTime;
            }
        }
        /// <summary>
        /// The busy flag is read in the tick callback itself; only the BackColor assignment is
        /// queued onto the control's thread.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool isBusy = ThreadStatusMonitorDLL.ThreadStatus_IsBusy_Get(this.CustomThreadId);
            MethodInvoker myInvoker = new MethodInvoker(() =>
            {
                this.BackColor = isBusy ? Color.Red : Color.Green;
            });
            StaticHelper.BeginInvoke_Custom(this, myInvoker);
        }

        /// <summary>
        /// Single column with 8-pixel margins. The label fills the tile, so the red or green back
        /// color shows around it.
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout layout_Root = new GridLayout(this, 1);
            layout_Root.SetMargins(8, 8, 8, 8);
            layout_Root.SetSpacing(4, 4);

            new GridData(CustomThread_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout_Root;

            // 调整大小
            this.Size = layout_Root.PreferredContainerSize;
        }

        #region control
        Label _customThread_Label;
        public Label CustomThread_Label
        {
            get
            {
                if (_customThread_Label == null)
                {
                    _customThread_Label = new Label();
                    // The text is the enum name, set once when the label is created.
                    _customThread_Label.Text = CustomThreadId.ToString();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_customThread_Label);
                }

                return _customThread_Label;
            }
        }
        #endregion

        #region other prop
        ECustomThreadId _customThreadId;
        public ECustomThreadId CustomThreadId
        {
            get { return _customThreadId; }
            set { _customThreadId = value; }
        }
        #endregion
    }
}
