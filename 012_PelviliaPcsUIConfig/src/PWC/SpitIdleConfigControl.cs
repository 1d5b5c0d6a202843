/*
 * Shows one checkbox that turns spitting while idle on or off and keeps it in step with the spit
 * parameter held on the board. Ticking or clearing the box writes a spit count to the board: the
 * configured count when on, zero when off. Reading works the other way, so any count above zero
 * shows as ticked. After the control loads, and again on each printer-status message flagged
 * isFirstReady, a worker thread reads the board and hands the checkbox update back to the UI
 * thread. The handler for message-processor events is attached on load and removed on dispose.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Config.PWC;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC
{
    public class SpitIdleConfigControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cached logger, created on first use by the log property below.
        /// </summary>
        private static log4net.ILog _log;
        private static log4net.ILog log
        {
            get
            {
                if (SpitIdleConfigControl._log == null)
                {
                    // Inside this getter, GetCurrentMethod().DeclaringType is
                    // SpitIdleConfigControl, so the logger is named after this class's full type
                    // name.
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }

                return _log;
            }
        }
        public SpitIdleConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.Load += new System.EventHandler(this.SpitIdleConfigControl_Load);
            this.Disposed += new System.EventHandler(this.SpitIdleConfigControl_Disposed);
            Initialize_Layout();
        }

        /// <summary>
        /// Detaches from the message processor; without this, the processor would keep calling into
        /// a disposed control.
        /// </summary>
        private void SpitIdleConfigControl_Disposed(object sender, System.EventArgs e)
        {
            MsgProcessor.Instance.Event_Message -= new CM_Callback(this.Instance_Event_Message);
        }

        /// <summary>
        /// The first board read starts before the subscription, so a status message can arrive
        /// while that read is still running and start a second read.
        /// </summary>
        void SpitIdleConfigControl_Load(object sender, System.EventArgs e)
        {
            BoardSpitParam_2_UI_BackgroundThread();
            MsgProcessor.Instance.Event_Message += new CM_Callback(this.Instance_Event_Message);
        }

        /// <summary>
        /// Always reports true to the processor, whatever the message was.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            this.MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        /// <summary>
        /// Only PrinterStatus messages are used; for those, the raw buffer is copied into an
        /// SPrinterStatusData. Every path returns 0.
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageId != EMessageIdType.PrinterStatus)
            {
                return 0;
            }

            SPrinterStatusData printerStatusData = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
            this.PrinterStatusChanged(printerStatusData);
            return 0;
        }

        /// <summary>
        /// The group box title joins two localized strings with LanguageResource.StringConnect. The
        /// box lays out a one-column grid holding only the checkbox, stretched to the full width.
        /// The group box is sized to the grid's preferred size, and the control takes the group
        /// box's size.
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox gtb = new GroupBox();
            List<string> lstr = new List<string>();
            lstr.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId.TH_PWC_SPIT_WHEN_IDLE_AFTER_STARTED)));
            lstr.Add(FirstConfigDLL.LocalString_StringResource_Get_W((EStringResourceId.TH_PWC_SPITTING)));
            gtb.Text = LanguageResource.StringConnect(lstr);
            gtb.Font = GlobalOption.Instance.Font;

            GridLayout gridLayout_SpitIdleConfig = new GridLayout(gtb, 1);
            gridLayout_SpitIdleConfig.SetSpacing(4, 4);
            gridLayout_SpitIdleConfig.SetMargins(8, 8, 8, 8);
            new GridData(this.SprayWhenIdle_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = gridLayout_SpitIdleConfig;

            gtb.ClientSize = gridLayout_SpitIdleConfig.PreferredContainerSize;
            this.Size = gtb.Size;
            this.Controls.Add(gtb);
        }

        CheckBox _sprayWhenIdle_Control;
        private CheckBox SprayWhenIdle_Control
        {
            get
            {
                if (_sprayWhenIdle_Control == null)
                {
                    // Checked is set from the stored setting before the CheckedChanged handler is
                    // attached, so this first assignment writes nothing to the board.
                    _sprayWhenIdle_Control = new CheckBox();
                    _sprayWhenIdle_Control.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.TH_PWC_SPIT_WHEN_IDLE_AFTER_STARTED_DESCRIPTION);
                    _sprayWhenIdle_Control.Checked = SpitIdleConfig_Serialize.Instance_Create().SprayWhenIdle;
                    _sprayWhenIdle_Control.CheckedChanged += this._sprayWhenIdle_Control_CheckedChanged;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sprayWhenIdle_Control);
                }
                return _sprayWhenIdle_Control;
            }
        }

        /// <summary>
        /// Reads the board's current spit parameter, changes only m_spitTimes and writes it back,
        /// so the other fields keep their values. Example: if SpitTimes is 3, ticking sends 3 and
        /// clearing sends 0. A failed read or write is logged and shown in a message box, and the
        /// method stops.
        /// </summary>
        void _sprayWhenIdle_Control_CheckedChanged(object sender, EventArgs e)
        {
            SpitIdleConfig_Serialize spitIdleConfig = SpitIdleConfig_Serialize.Instance_Create();
            // This runs every time Checked changes, including when BoardSpitParam_2_UI sets it
            // from the board, which also writes the parameter back.
            spitIdleConfig.SprayWhenIdle = (sender as CheckBox).Checked;

            SSpitParam spitParam;
            if (!Command_CommonDLL.SpitParam_Get(out spitParam))
            {
                string error = "SpitParam Get : failure.";
                log.Error(error);
                MessageBox.Show(this, error, "Tip");
                return;
            }

            if (spitIdleConfig.SprayWhenIdle)
            {
                spitParam.m_spitTimes = SpitParamSetting_Serialize.Instance.SpitTimes;
            }
            else
            {
                spitParam.m_spitTimes = 0;
            }

            if (!Command_CommonDLL.SpitParam_Set(ref spitParam))
            {
                string error = "SpitParam_Set() failure.";
                log.Error(error);
                MessageBox.Show(this, error, "Tip");
                return;
            }
        }

        /// <summary>
        /// isFirstReady triggers a fresh board read, which picks up values that were skipped while
        /// the printer was still initializing.
        /// </summary>
        int PrinterStatusChanged(SPrinterStatusData detailInfo)
        {
            if (detailInfo.isFirstReady)
            {
                BoardSpitParam_2_UI_BackgroundThread();
            }
            return 0;
        }

        /// <summary>
        /// 将板卡的Spit参数反映到界面 - 后台线程
        /// </summary>
        private void BoardSpitParam_2_UI_BackgroundThread()
        {
            // A new thread is started on every call, so reads started close together can run at
            // the same time.
            Thread th = new Thread(this.BoardSpitParam_2_UI);
            th.Start();
        }
        /// <summary>
        /// Runs on the worker thread. It returns without touching the UI while the printer is
        /// initializing or when the read fails. Any exception is logged here, because an unhandled
        /// exception on a worker thread would end the process.
        /// </summary>
        private void BoardSpitParam_2_UI()
        {
            try
            {
                if (PrinterStatusDLL.PrinterStatus_Get() == EPrinterStatus.Initializing)
                {
                    return;
                }

                SSpitParam spitParam;
                if (!Command_CommonDLL.SpitParam_Get(out spitParam))
                {
                    log.Error("SpitParam Get : failure.");
                    return;
                }

                // spitParam is a local that the lambda captures, so the UI thread sees the value
                // as it was read here.
                MethodInvoker mi = new MethodInvoker(() =>
                {
                    this.SprayWhenIdle_Control.Checked = spitParam.m_spitTimes > 0;
                });
                StaticHelper.BeginInvoke_Custom(this, mi); //切换到UI线程操作
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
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
        }
    }
}
