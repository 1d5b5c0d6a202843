/*
 * The main window of a printer control program. It builds its layout, icon and title, keeps the
 * machine from sleeping while it is open, and answers native printer messages. Those messages
 * arrive through MsgProcessor's event: the handler reads any integer or structure from the native
 * buffer at once, sometimes pauses or aborts printing on the spot, and queues dialogs onto the
 * form's thread through StaticHelper.BeginInvoke_Custom. Each subscription made in Initialize is
 * removed again in MainForm_Disposed, which also stops the message processors, the print queue
 * thread and the file server and restores the recorded sleep state. Closing is refused while a
 * print runs unless the user agrees to cancel all jobs. Holding Ctrl with an arrow or page key
 * starts a carriage move through ToolbarCollection, and releasing the key stops it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomControl;
using Pelvilia.Common.UI.CustomToolStrip;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Other;
using Pelvilia.Pcs.DataType.Other.RipStoreScp;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Main.CustomControl;
using Pelvilia.Pcs.UI.Main.Menu;
using Pelvilia.Pcs.UI.Main.Print;
using Pelvilia.Pcs.UI.Main.Toolbar;
using Pelvilia.Win32.Tool;

namespace AT.MainAppForm
{
    public class MainForm : Form
    {
        /// <summary>
        /// Backing field for the log property; it stays null until the first log call.
        /// </summary>
        private ILog     _log;
        /// <summary>
        /// GetCurrentMethod inside this getter reports the getter itself, so DeclaringType is this
        /// class and the logger takes the class's full name. The logger is made once and cached in
        /// _log.
        /// </summary>
        private ILog     log { get { if (_log == null) { string logName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(logName); } return _log; } }

        /// <summary>
        /// Backing field for the ReceiveFileServer_2 property, made on first access.
        /// </summary>
        private ReceiveFileServer_2 _receiveFileServer_2 ;

        /// <summary>
        /// InitializeComponent runs first and sets the designer's autoscale mode and base client
        /// size. Initialize then overrides font, size and window state and builds the layout on top
        /// of it.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// The form is published through MainFormParam.MainForm before any subscription is made.
        /// Every event wired here has a matching removal in MainForm_Disposed. The layout is built
        /// before the icon is set.
        /// </summary>
        private void Initialize()
        {
            //----------

            MainFormParam.MainForm = this;            

            // Printer messages come through this handler. It is removed in MainForm_Disposed
            // before MsgProcessor is uninitialised.
            MsgProcessor.Instance.Event_Message += this.Instance_Event_Message;

            // Paired with the removal in MainForm_Disposed that comes before
            // LCDMsgProcessor.UnInitialize.
            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += this.Instance_Event_LCDRelativeDataChanged;

            // SystemEvents is static, so this handler would keep the form reachable after it
            // closes. MainForm_Disposed removes it.
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            //----------
            Load += new EventHandler(MainForm_Load);
            // FormClosed, FormClosing, Deactivate and Disposed are each removed again inside
            // MainForm_Disposed.
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            // MainForm_FormClosing can veto the close when the user declines to cancel a running
            // print.
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            // Losing focus stops X and Y moves, because a key released in another window never
            // reaches OnKeyUp here.
            Deactivate += new EventHandler(MainForm_Deactivate);

            // Teardown runs from this event, not from Dispose(bool). The handler also removes
            // itself.
            Disposed += new EventHandler(MainForm_Disposed);
            //----------
            StartPosition = FormStartPosition.CenterScreen;
            // The window opens maximised on the primary screen. CenterScreen applies only if the
            // user restores it.
            WindowState = FormWindowState.Maximized;
            // InitializeComponent sets AutoScaleMode.Font with 6x12 base dimensions, so this font
            // decides how far the layout scales.
            Font = GlobalOption.Instance.Font;
            // The full size is set before the form is shown, so the controls load at it even where
            // the maximising comes later or not at all; after the font, whose change scales the form.
            Size = Screen.PrimaryScreen.WorkingArea.Size;
            //----------
            KeyPreview = true;
            // Print queue messages reach the user through ShowMessage_UIThread, which queues a
            // dialog on the form's thread.
            PrintQueueManager.Instance.Event_ShowMsg += this.Instance_Event_ShowMsg;
            // Light blue-grey background. The child controls built in the layout use a transparent
            // BackColor, so it shows through them.
            this.BackColor = Color.FromArgb(200, 207, 223);
            //----------
            Initialize_Layout();

            // If no image file is found, CreateAppIcon returns null and the form keeps its default
            // icon.
            Initialize_Icon();
        }

        /// <summary>
        /// Teardown order: toolbars are disposed, both message processors are unhooked and
        /// uninitialised, the print queue thread is stopped, and the system and form events are
        /// removed. Then the sleep state is restored, the file server is stopped and waited for,
        /// and the end is logged.
        /// </summary>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            ToolbarCollection.Instance.Dispose();

            MsgProcessor.Instance.Event_Message -= this.Instance_Event_Message;
            // The handler is removed before UnInitialize, so the processor's teardown is not
            // routed into this form.
            MsgProcessor.UnInitialize();

            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= Instance_Event_LCDRelativeDataChanged;
            LCDMsgProcessor.UnInitialize();

            // Matches the StartThread call in MainForm_Load.
            PrintQueueManager.Instance.StopThread();
            //----------
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            //----------
            Load -= new EventHandler(MainForm_Load);
            FormClosed -= new FormClosedEventHandler(MainForm_FormClosed);
            FormClosing -= new FormClosingEventHandler(MainForm_FormClosing);
            Deactivate -= new EventHandler(MainForm_Deactivate);

            Disposed -= new EventHandler(MainForm_Disposed);
            //----------
            if (PreviousExecutionState != SleepStateController.ExecutionState.Undefined)
            {
                // Undefined means MainForm_Load never recorded a state, for example when the form
                // is disposed without being loaded. Only a state actually saved by PreventSleep is
                // put back.
                SleepStateController.SetThreadExecutionState(PreviousExecutionState);
            }
            //----------
            ReceiveFileServer_2.Stop();
            // The property makes the server here if nothing made it earlier, so Stop and WaitExit
            // always have an instance to act on. WaitExit gets -1 as its timeout argument.
            ReceiveFileServer_2.WaitExit(-1);

            // This is the last line of teardown. It runs only after the file server's WaitExit
            // call has returned.
            log.Error("MainApp Finished!");
        }

        /// <summary>
        /// Runs once, when the form is first shown. Toolbars are loaded, sleep is blocked and the
        /// old state is kept for Disposed, the build version is logged, the print queue thread
        /// starts and a title refresh is queued.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            ToolbarCollection.Instance.Load();

            //------------------------------------------------------------
            PreviousExecutionState = SleepStateController.PreventSleep();
            //------------------------------------------------------------

            DateTime thisVersionDate = StaticHelper.FileVersion2DateTime(FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion);
            // The entry assembly's file version string is turned into a date by StaticHelper and
            // logged in the yyyy-MM-dd_HH-mm pattern.
            log.Info("Version : " + thisVersionDate.ToString("yyyy-MM-dd_HH-mm"));
            // The print queue thread starts only once the form is loaded. MainForm_Disposed stops
            // it.
            PrintQueueManager.Instance.StartThread();

            // The title is queued rather than set directly, so it uses the same path as printer
            // messages that ask for a refresh.
            ApplicationTitle_Update_UIThread();
        }
        /// <summary>
        /// Public, so other code can reach the file server through the form. The instance is
        /// created on first access and reused after that.
        /// </summary>
        public ReceiveFileServer_2 ReceiveFileServer_2
        {
            get
            {
                if (_receiveFileServer_2 == null)
                {
                    _receiveFileServer_2 = new ReceiveFileServer_2();
                }
                return _receiveFileServer_2;
            }
        }

        //----------

        private void ApplicationTitle_Update_UIThread()
        {
            // The title is built inside the queued delegate, so it is read from the config DLL
            // when the delegate runs, not when it is queued.
            MethodInvoker mi = () =>
            {
                ApplicationTitle_Update();
            };

            // BeginInvoke_Custom hands the delegate to the form's thread, so this method returns
            // at once whatever thread calls it.
            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        private void ApplicationTitle_Update()
        {
            // Example: printer name P1, minimum X resolution 600 and origin type x of 0 give
            // "P1_X600_XOrigin0".
            string title_Text = string.Format(@"{0}_X{1}_XOrigin{2}", GlobalConfigDLL.PrinterName_Get(), GlobalConfigDLL.XPrinterResolution_Min_Get(), GlobalConfigDLL.MoveCommonParam_MotorOriginType_Get().x);

            // The "_BoardFlag_INI" suffix is added only when the board INI connect flag reads
            // true.
            if (Command_CommonDLL.BoardIni_ConnectFlag_Get())
            {
                title_Text += "_BoardFlag_INI";
            }

            // An empty or whitespace-only config type name adds nothing. A name A makes
            // "P1_X600_XOrigin0_A".
            string configTypeName_Current = GlobalConfigDLL.ConfigType_Current_Name_Get();
            if (!string.IsNullOrWhiteSpace(configTypeName_Current))
            {
                title_Text += "_"+ configTypeName_Current;
            }

            // A run of spaces separates the startup folder, in parentheses, from the rest of the
            // title.
            title_Text += @"                                  (" + Application.StartupPath + @")";

            this.Text = title_Text;
        }

        /// <summary>
        /// The title is refreshed only when the message marks the first Ready state. Every other
        /// status is ignored. The return value is always 0, and the caller discards it.
        /// </summary>
        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            if (detailInfo.isFirstReady == true && detailInfo.printerStatus == EPrinterStatus.Ready)
            {
                ApplicationTitle_Update_UIThread();
            }

            return 0;
        }

        /// <summary>
        /// Dispatches on the message id. Values needed by the UI are read from messageBuffer before
        /// anything is queued, so the queued delegates work on copies and never touch the native
        /// buffer. Ids with no case fall through to default, and the method returns true for every
        /// id.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // PtrToStructure copies the native bytes into a managed SPrinterStatusData
                        // before it is passed on by ref.
                        SPrinterStatusData detailInfo = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        this.PrinterStatusChanged(ref detailInfo);
                    }
                    break;
                case EMessageIdType.AvailableTimeUsedUp:
                    {
                        // No buffer data is needed here. The handler shows a message and closes
                        // the form on the UI thread.
                        AvailableTimeUsedUp_UIThread();
                    }
                    break;

                case EMessageIdType.InvalidValue_AccelerateDistance:
                    {
                        InvalidValue_AccelerateDistance_UIThread();
                    }
                    break;
                case EMessageIdType.InvalidValue_Origin_JobWidth:
                    {
                        InvalidValue_Origin_JobWidth_UIThread();
                    }
                    break;
                case EMessageIdType.InvalidValue_Speed:
                    {
                        break;
                    }
                case EMessageIdType.InvalidValue_ColorCount:
                    {
                        // The buffer is passed on so the colour count can be read before the
                        // dialog is queued.
                        InvalidValue_ColorCount_UIThread(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.InvalidValue_Carriage_Repeat:
                    {
                        break;
                    }
                case EMessageIdType.InvalidValue_Resolution_X:
                    {
                        InvalidValue_Resolution_X_UIThread(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.InvalidValue_Resolution_Y:
                    {
                        InvalidValue_Resolution_Y_UIThread(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.Error_RestartPrinter:
                    {
                        Error_RestartPrinter_UIThread();
                    }
                    break;
                case EMessageIdType.InvalidValue_Temperature:
                    {
                        break;
                    }
                case EMessageIdType.InvalidValue_LeftCut:
                    {
                        break;
                    }
                case EMessageIdType.PrintStartSignal:
                    {
                        // Stage values read from these buffers decide whether a wait form opens.
                        Process_PrintStartSignal(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.MediaExistSignal:
                    {
                        Process_MediaExistSignal(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.FindMediaProcedure:
                    {
                        Process_FindMediaProcedure(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.MediaWidth_Changed:
                    {
                        Process_MediaWidth_Changed(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.YLimitSensorTriggered:
                    {
                        Process_YLimitSensorTriggered(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.InkExistSignal:
                    {
                        Process_InkExistSignal(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.EmergencySignal:
                    {
                        Process_EmergencySignal(messageBuffer, messageBufferLen);
                    }
                    break;
                case EMessageIdType.UpdateMainFormTitle:
                    {
                        // Any part of the program can ask for a title refresh through this message
                        // id.
                        ApplicationTitle_Update_UIThread();
                    }
                    break;
                default:
                    break;
            }
            // True is returned whatever the id, including ids with no case.
            return true;
        }

        /// <summary>
        /// Printing is paused at once on the calling thread. The explanatory dialog follows later
        /// on the UI thread.
        /// </summary>
        private void Process_InkExistSignal(IntPtr messageBuffer, uint messageBufferLen)
        {
            DataProcessInterfaceDLL.Print_Pause();

            MethodInvoker mi = () =>
            {
                // StringConnect joins the two localised resource strings into a single message.
                string msg = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._180), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._124) });
                MessageBox.Show(this, msg, "Tip");
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Printing is aborted, not paused, before the dialog is queued.
        /// </summary>
        private void Process_EmergencySignal(IntPtr messageBuffer, uint messageBufferLen)
        {
            DataProcessInterfaceDLL.Print_Abort();

            MethodInvoker mi = () =>
            {
                string msg = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._82) });
                MessageBox.Show(this, msg, "Tip");
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// The buffer must hold exactly one 4-byte integer; a null pointer or any other length is
        /// ignored. Only a value of 2 shows a message, and every other value is dropped.
        /// </summary>
        private void Process_FindMediaProcedure(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }

            int type = Marshal.ReadInt32(messageBuffer);
            if (type == 2)
            {
                MethodInvoker mi = () =>
                {
                    // The message is built from localised parts with a literal " : " between them
                    // and "(Y)" at the end.
                    string msg = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._158), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._303), " : ", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._91), }) + @"(Y)";
                    MessageBox.Show(this, msg, "Tip");
                };

                StaticHelper.BeginInvoke_Custom(this, mi);
            }
        }

        /// <summary>
        /// Printing is paused on the calling thread first. The dialog then tells the user about the
        /// Y limit.
        /// </summary>
        private void Process_YLimitSensorTriggered(IntPtr messageBuffer, uint messageBufferLen)
        {
            DataProcessInterfaceDLL.Print_Pause();

            MethodInvoker mi = () =>
            {
                string msg = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._145), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._285) ,}) + @"(Y)";
                MessageBox.Show(this, msg, "Tip");
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        private void Process_MediaWidth_Changed(IntPtr messageBuffer, uint messageBufferLen)
        {

        }

        /// <summary>
        /// Same 4-byte guard as Process_FindMediaProcedure. Only stage 1 opens the non-modal wait
        /// form.
        /// </summary>
        private void Process_MediaExistSignal(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }

            int stage = Marshal.ReadInt32(messageBuffer);
            if (stage == 1)
            {
                MethodInvoker mi = () =>
                {
                    // Show(this) makes the main form the wait form's owner and returns at once, so
                    // the UI thread keeps handling messages while the form is open.
                    ExistMediaSignalWaitForm form = new ExistMediaSignalWaitForm();
                    form.StartPosition = FormStartPosition.Manual;
                    // Centred on the main form. Example: main form at X 0 and 1920 wide, wait form
                    // 400 wide, gives X = 0 + (1920 - 400) / 2 = 760.
                    form.Location = new Point(this.Location.X + (this.Width - form.Width) / 2, this.Location.Y + (this.Height - form.Height) / 2);
                    form.Show(this);
                };

                StaticHelper.BeginInvoke_Custom(this, mi);
            }
        }

        /// <summary>
        /// Mirrors Process_MediaExistSignal. Stage 1 opens PrintStartSignalWaitForm centred over
        /// this form.
        /// </summary>
        private void Process_PrintStartSignal(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }

            int stage = Marshal.ReadInt32(messageBuffer);
            if (stage == 1)
            {
                MethodInvoker mi = () =>
                {
                    PrintStartSignalWaitForm form = new PrintStartSignalWaitForm();
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(this.Location.X + (this.Width - form.Width) / 2, this.Location.Y + (this.Height - form.Height) / 2);
                    form.Show(this);
                };

                StaticHelper.BeginInvoke_Custom(this, mi);

            }

        }

        /// <summary>
        /// Only queues the work. The re-entry check happens in Error_RestartPrinter on the UI
        /// thread.
        /// </summary>
        private void Error_RestartPrinter_UIThread()
        {
            MethodInvoker mi = () =>
            {
                Error_RestartPrinter();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// The Y resolution is read here, on the calling thread, and captured by the delegate. A
        /// null buffer or a length other than 4 drops the message.
        /// </summary>
        private void InvalidValue_Resolution_Y_UIThread(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }
            int resolution_Y = Marshal.ReadInt32(messageBuffer);

            MethodInvoker mi = () =>
            {
                InvalidValue_Resolution_Y(resolution_Y);
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Same guard and capture as the Y variant, for X.
        /// </summary>
        private void InvalidValue_Resolution_X_UIThread(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }
            int resolution_X = Marshal.ReadInt32(messageBuffer);

            MethodInvoker mi = () =>
            {
                InvalidValue_Resolution_X(resolution_X);
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// The colour count is read now and captured, so the dialog does not depend on the buffer
        /// later.
        /// </summary>
        private void InvalidValue_ColorCount_UIThread(IntPtr messageBuffer, uint messageBufferLen)
        {
            if (messageBuffer == IntPtr.Zero || messageBufferLen != 4)
            {
                return;
            }
            int colorCount = Marshal.ReadInt32(messageBuffer);

            MethodInvoker mi = () =>
            {
                InvalidValue_ColorCount(colorCount);
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// The dialog appears only when the reported X resolution is missing from the support list.
        /// Example: 1440 with list {360, 720} shows "...(X) = 1440 (360,720)", with the list joined
        /// by Array2String using ",".
        /// </summary>
        private void InvalidValue_Resolution_X(int resolution_X)
        {
            int[] supportX = GlobalConfigDLL.XJobResolution_SupportList_Get();
            if (!supportX.Contains(resolution_X))
            {
                List<string> nameList = new List<string>();
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._136));
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._236));
                string msg = LanguageResource.StringConnect(nameList) + @"(X) = " + resolution_X + @" (" + StaticHelper.Array2String(supportX, ",") + @")";
                MessageBox.Show(this,  msg, "Tip");
            }
        }

        /// <summary>
        /// Same check as InvalidValue_Resolution_X, against the Y support list.
        /// </summary>
        private void InvalidValue_Resolution_Y(int resolution_Y)
        {
            int[] supportY = GlobalConfigDLL.YJobResolution_SupportList_Get();
            if (!supportY.Contains(resolution_Y))
            {
                List<string> nameList = new List<string>();
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._136));
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._236));
                string msg = LanguageResource.StringConnect(nameList) + @"(Y) = " + resolution_Y + @" (" + StaticHelper.Array2String(supportY, ",") + @")";
                MessageBox.Show(this, msg, "Tip");                
            }
        }

        /// <summary>
        /// A null support list shows nothing. So does a count that the list contains.
        /// </summary>
        private void InvalidValue_ColorCount(int colorCount)
        {
            // Unlike the resolution lists, this list is checked for null before Contains is used.
            int[] supportList = GlobalConfigDLL.ColorCount_SupportList_Get();
            if (supportList != null && !supportList.Contains(colorCount))
            {
                List<string> nameList = new List<string>();
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._49));
                nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._57));
                string msg = LanguageResource.StringConnect(nameList) + @" = " + colorCount + @" (" + StaticHelper.Array2String(supportList, ",") + @")";
                MessageBox.Show(this, msg, "Tip");
            }
        }

        private void InvalidValue_Origin_JobWidth_UIThread()
        {
            MethodInvoker mi = () =>
            {
                InvalidValue_Origin_JobWidth();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// The message is built from localised parts: a heading, " : ", one resource, " , ", then a
        /// second joined pair.
        /// </summary>
        private void InvalidValue_Origin_JobWidth()
        {
            List<string> nameList = new List<string>();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._135));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._296));
            string msg = LanguageResource.StringConnect(nameList) + " : ";
            msg += FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._187) + @" , ";
            nameList.Clear();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._136));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._303));
            msg += LanguageResource.StringConnect(nameList);
            MessageBox.Show(this, msg, "Tip");
        }



        /// <summary>
        /// True while the restart dialog is open. MessageBox.Show runs a modal loop that still
        /// handles queued BeginInvoke calls, so another restart message can arrive during the
        /// dialog; the flag makes that call return early.
        /// </summary>
        private bool _show_RestartPrinterMsg;
        public bool Show_RestartPrinterMsg
        {
            get
            {
                return _show_RestartPrinterMsg;
            }
            set
            {
                _show_RestartPrinterMsg = value;
            }
        }

        /// <summary>
        /// Returns at once while a restart dialog is already open. Otherwise it cancels every
        /// queued job, shows the dialog and clears the flag when the dialog closes.
        /// </summary>
        private void Error_RestartPrinter()
        {
            if (this.Show_RestartPrinterMsg == true)
            {
                return;
            }

            //------------------------------------------------------------

            PrintQueueManager.Instance.CancelAllJob(true);

            //------------------------------------------------------------

            List<string> nameList = new List<string>();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._205));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._238));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._220));

            // The flag is set just before the modal dialog and cleared just after it, so it covers
            // only the time the dialog is open.
            this.Show_RestartPrinterMsg = true;
            MessageBox.Show(this, LanguageResource.StringConnect(nameList), "Tip");
            this.Show_RestartPrinterMsg = false;
        }


        private void InvalidValue_AccelerateDistance_UIThread()
        {
            MethodInvoker mi = () =>
            {
                InvalidValue_AccelerateDistance();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Same shape as InvalidValue_Origin_JobWidth, with a different pair after the " : ".
        /// </summary>
        private void InvalidValue_AccelerateDistance()
        {
            List<string> nameList = new List<string>();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._135));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._296));
            string msg = LanguageResource.StringConnect(nameList) + " : ";
            nameList.Clear();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._5));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._74));
            msg += LanguageResource.StringConnect(nameList) + @" , ";
            MessageBox.Show(this, msg, "Tip");
        }


        private void AvailableTimeUsedUp_UIThread()
        {
            MethodInvoker mi = () =>
            {
                AvailableTimeUsedUp();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Does nothing if the form is hidden. Otherwise it cancels all jobs, waits up to 10
        /// seconds for the queue thread, shows the message and closes the form.
        /// </summary>
        private void AvailableTimeUsedUp()
        {
            if (this.Visible)
            {
                PrintQueueManager.Instance.CancelAllJob(true);
                PrintQueueManager.Instance.WaitExit_ThreadPrintQueue(10 * 1000);

                string msg = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._21);
                MessageBox.Show(this, msg, "Tip");

                // Close goes through MainForm_FormClosing, which runs ExitApp_CancelJob again. If
                // a print still shows as running there, the user is asked again.
                this.Close();
            }
        }

        /// <summary>
        /// Returns true for every LCD data type without reading the buffer.
        /// </summary>
        private bool Instance_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, int dataBufferLen)
        {
            return true;
        }

        /// <summary>
        /// Leaves the current icon in place when CreateAppIcon finds no image.
        /// </summary>
        private void Initialize_Icon()
        {
            Icon icon = this.CreateAppIcon();
            if (icon != null)
            {
                this.Icon = icon;
            }
        }

        /// <summary>
        /// Looks under AssemblyData\Image in the startup folder for a file named AppTitle. An .ico
        /// file is used directly; failing that, the first of .bmp, .png, .jpg and .jpeg that exists
        /// is turned into an icon. Returns null when none is present.
        /// </summary>
        private Icon CreateAppIcon()
        {
            //----------

            string imageName = "AppTitle";

            //----------
            string imgFilePath = null;
            // An .ico file takes priority over all bitmap formats.
            imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".ico");
            if (File.Exists(imgFilePath))
            {
                imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".ico");
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                return new Icon(imgFilePath.Replace('\\', Path.DirectorySeparatorChar));
            }

            //----------

            imgFilePath = null;
            // The bitmap formats are checked in a fixed order, and the first one found wins.
            if (File.Exists(Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".bmp")))
            {
                imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".bmp");
            }
            else if (File.Exists(Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".png")))
            {
                imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".png");
            }
            else if (File.Exists(Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".jpg")))
            {
                imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".jpg");
            }
            else if (File.Exists(Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".jpeg")))
            {
                imgFilePath = Path.Combine(Application.StartupPath, @"AssemblyData\Image\" + imageName + @".jpeg");
            }

            if (imgFilePath != null)
            {
                // The image is copied into a new Bitmap before the icon handle is taken from it.
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                Bitmap bitmap = new Bitmap(Image.FromFile(imgFilePath.Replace('\\', Path.DirectorySeparatorChar)));
                // GetHicon makes an icon handle from the bitmap, and Icon.FromHandle wraps that
                // handle.
                return Icon.FromHandle(bitmap.GetHicon());
            }

            //----------
            return null;
        }

        /// <summary>
        /// Tag is read with "as", so a Tag that is not a string reaches the dialog as null.
        /// </summary>
        private void Instance_Event_ShowMsg(object sender, CustomEventArgs e)
        {
            this.ShowMessage_UIThread(e.Tag as string);
        }

        /// <summary>
        /// Print queue messages may come from its thread, so the dialog is queued onto the form's
        /// thread.
        /// </summary>
        private void ShowMessage_UIThread(string msg)
        {
            MethodInvoker mi = () =>
            {
                MessageBox.Show(this, msg, "Tip");
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Every power mode change is logged, whichever case it matches.
            this.log.Info("Mode = " + e.Mode);

            switch (e.Mode)
            {
                case PowerModes.Resume:
                    {

                    }
                    break;
                case PowerModes.StatusChange:
                    {

                    }
                    break;
                case PowerModes.Suspend:
                    {

                    }
                    break;
            }
        }

        /// <summary>
        /// Both messages are handled inside a try block, and base.WndProc runs afterwards in every
        /// case, so the normal handling of each message still takes place.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                const int WM_QUERYENDSESSION = 0x0011;
                const int WM_POWERBROADCAST = 0x0218;

                switch (m.Msg)
                {
                    case WM_QUERYENDSESSION:
                        {
                            // A nonzero result to WM_QUERYENDSESSION says the application agrees
                            // to let the session end.
                            m.Result = new IntPtr(1);
                        }

                        break;
                    case WM_POWERBROADCAST:

                        this.log.Info("WM_POWERBROADCAST , wParam = " + m.WParam);

                        // On this wParam, the printer status is forced to Error with PcSleep
                        // and App, so printing does not continue from a stale state.
                        if (m.WParam.ToInt32() == 0x0004)
                        {
                            SPrinterStatusData detailInfo = new SPrinterStatusData();
                            detailInfo.printerStatus = EPrinterStatus.Error;
                            detailInfo.isFirstReady = false;
                            detailInfo.errorInfoType = EErrorInfoType.App;
                            detailInfo.appErrorInfoType = EAppErrorInfoType.PcSleep;
                            PrinterStatusDLL.PrinterStatus_2_Error(ref detailInfo);
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so base.WndProc below still runs.
                log.Error(ex);
            }
            base.WndProc(ref m);

        }

        /// <summary>
        /// If the user declines to cancel a running print, the close is cancelled and the form
        /// stays open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ExitApp_CancelJob() == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Public, so code on other threads can close the form. The close is queued onto the form's
        /// thread.
        /// </summary>
        public void Close_UIThread()
        {
            MethodInvoker mi = () =>
            {
                this.Close();
            };

            StaticHelper.BeginInvoke_Custom(this, mi);
        }

        /// <summary>
        /// Filled by MainForm_Load from PreventSleep and used by MainForm_Disposed to restore the
        /// earlier state.
        /// </summary>
        private SleepStateController.ExecutionState _previousExecutionState;
        public SleepStateController.ExecutionState PreviousExecutionState
        {
            get
            {
                return _previousExecutionState;
            }
            set
            {
                _previousExecutionState = value;
            }
        }

        /// <summary>
        /// Ctrl+arrow is handed to OnKeyDown here: Mono's container controls take an arrow for a
        /// focus move whatever the modifiers, so it would never reach KeyDown.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Masking with Keys.KeyCode removes the modifier bits. For example, Ctrl+Left gives
            // Left here, while keyData still carries Control.
            Keys keyCode = keyData & Keys.KeyCode;
            if ((keyData & Keys.Control) == Keys.Control && (keyCode == Keys.Left || keyCode == Keys.Right || keyCode == Keys.Up || keyCode == Keys.Down))
            {
                // The call passes the full keyData, so OnKeyDown still sees e.Control as true.
                this.OnKeyDown(new KeyEventArgs(keyData));
                // Returning true marks the key as handled, so base processing does not also treat
                // it as a navigation key.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// KeyPreview is on, so keys reach the form before the focused control. A move starts only
        /// while Ctrl is held. PageUp and PageDown start Z moves with true as the argument.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control == true)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        ToolbarCollection.Instance.MoveLeft_Start();
                        break;
                    case Keys.Right:
                        ToolbarCollection.Instance.MoveRight_Start();
                        break;
                    case Keys.Up:
                        ToolbarCollection.Instance.MoveUp_Y_Start();
                        break;
                    case Keys.Down:
                        ToolbarCollection.Instance.MoveDown_Y_Start();
                        break;
                    case Keys.PageDown:
                        ToolbarCollection.Instance.MoveDown_Z_Start(true);
                        break;
                    case Keys.PageUp:
                        ToolbarCollection.Instance.MoveUp_Z_Start(true);
                        break;
                }
            }
            // The base call still raises KeyDown for any other handlers, with or without Ctrl.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Stops the matching axis whether or not Ctrl is still held, so letting go of Ctrl before
        /// the arrow key still ends the move.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    ToolbarCollection.Instance.Move_X_Stop();
                    break;
                case Keys.Up:
                case Keys.Down:
                    ToolbarCollection.Instance.Move_Y_Stop();
                    break;
                case Keys.PageUp:
                case Keys.PageDown:
                    ToolbarCollection.Instance.Move_Z_Stop();
                    break;
            }
            base.OnKeyUp(e);
        }

        //----------
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            // Only the X and Y moves are stopped when the form loses focus.
            ToolbarCollection.Instance.Move_X_Stop();
            ToolbarCollection.Instance.Move_Y_Stop();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        //----------

        private void Initialize_Layout()
        {
            // The menu and toolbar go on top, the settings and job area in the centre, the
            // navigation buttons on the right and the logo panel on the left, with no outer
            // margins.
            BorderLayout mainLayout = new BorderLayout(this);
            mainLayout.SetMargins(0, 0, 0, 0);
            // Each BorderData pairs a control with a region and is attached to mainLayout through
            // its Layout property.
            new BorderData(this.Create_Menu_Toolbar(), BorderLayoutPosition.Top).Layout = mainLayout;
            new BorderData(this.CreateCenterControl_Menu(), BorderLayoutPosition.Center).Layout = mainLayout;
            new BorderData(this.NavigationButtonControl, BorderLayoutPosition.Right).Layout = mainLayout;
            // The logo control comes from a static property, so one instance is shared by every
            // MainForm in the process.
            new BorderData(MainForm.CustomControl_Logo_And_Other, BorderLayoutPosition.Left).Layout = mainLayout;            
        }

        //----------

        private NavigationButtonControl _navigationButtonControl;
        public NavigationButtonControl NavigationButtonControl
        {
            get
            {
                if (_navigationButtonControl == null)
                {
                    _navigationButtonControl = new NavigationButtonControl();
                }
                return _navigationButtonControl;
            }
        }

        //----------

        private static CustomControl_Logo_And_Other _customControl_Logo_And_Other;
        /// <summary>
        /// Static and created once. Every form instance reuses the same control.
        /// </summary>
        public static CustomControl_Logo_And_Other CustomControl_Logo_And_Other
        {
            get
            {
                if (_customControl_Logo_And_Other == null)
                {
                    _customControl_Logo_And_Other = new CustomControl_Logo_And_Other();
                }
                return _customControl_Logo_And_Other;
            }
        }

        /// <summary>
        /// A single-column grid stacks the main menu, a 1-pixel separator and the toolbar. The
        /// container's height is taken from the layout's preferred height after all three rows are
        /// added.
        /// </summary>
        private UserControl Create_Menu_Toolbar()
        {
            UserControl userControl = new UserControl() { BackColor = Color.Transparent, };

            GridLayout layout = new GridLayout(userControl, 1);
            new GridData(this.CreateMainMenuStrip(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            // A 1x1 control with horizontal Fill stretches to the full width and draws as a thin
            // coloured line.
            UserControl splitControl = new UserControl() { Size = new Size(1, 1), BackColor = Color.FromArgb(183, 201, 213) };
            new GridData(splitControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center) { Layout = layout };

            new GridData(this.Create_Toolbar(), GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            // This must come after every row is added. A height taken earlier would leave later
            // rows out.
            userControl.Height = layout.PreferredContainerHeight;

            return userControl;
        }

        private UserControl Create_Toolbar()
        {
            UserControl userControl = new UserControl() { BackColor = Color.Transparent, };

            // The grid has two columns but holds only the toolbar control, which fills
            // horizontally.
            GridLayout layout = new GridLayout(userControl, 2);

            new GridData(this.MainFormToolbarControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            userControl.Height = layout.PreferredContainerHeight;

            return userControl;
        }

        /// <summary>
        /// ImportantSettingControl sits above the job area, which takes the rest of the space. The
        /// container starts at the layout's preferred size.
        /// </summary>
        private UserControl CreateCenterControl_Menu()
        {
            UserControl userControl = new UserControl() { BackColor = Color.Transparent, };

            BorderLayout layout = new BorderLayout(userControl);
            new BorderData(this.ImportantSettingControl, BorderLayoutPosition.Top).Layout = layout;
            new BorderData(this.CenterControl_Job, BorderLayoutPosition.Center).Layout = layout;

            userControl.Size = layout.PreferredContainerSize;
            return userControl;
        }

        //----------
        private CenterControl_Job _centerControl_Job;
        public CenterControl_Job CenterControl_Job
        {
            get
            {
                if (_centerControl_Job == null)
                {
                    _centerControl_Job = new Pelvilia.Pcs.UI.Main.CustomControl.CenterControl_Job();
                }
                return _centerControl_Job;
            }
        }

        //----------
        private ImportantSettingControl _importantSettingControl;
        public ImportantSettingControl ImportantSettingControl
        {
            get
            {
                if (_importantSettingControl == null)
                {
                    _importantSettingControl = new Pelvilia.Pcs.UI.Main.CustomControl.ImportantSettingControl();
                }
                return _importantSettingControl;
            }
        }

        private Image LoadImage(string relativePath)
        {
            try
            {
                // The image loader wants the platform's separators: under Mono it fails on backslashes.
                return Image.FromFile(Path.Combine(Application.StartupPath, relativePath).Replace('\\', Path.DirectorySeparatorChar));
            }
            catch (Exception e)
            {
                this.log.Error(e);
            }
            return null;
        }

        //----------

        //----------
        private MainFormToolbarControl_A _mainFormToolbarControl;
        private MainFormToolbarControl_A MainFormToolbarControl
        {
            get
            {
                if (_mainFormToolbarControl == null)
                {
                    _mainFormToolbarControl = new MainFormToolbarControl_A();
                }
                return _mainFormToolbarControl;
            }
        }

        //----------
        private bool Confirm_CancelJob()
        {
            // StringConnect joins two localised resource strings, and "?" is added to make the
            // question.
            List<string> nameList = new List<string>();
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._39));
            nameList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId._136));
            // Only OK counts as agreement. Cancel, or closing the box any other way, returns
            // false.
            if (MessageBox.Show(this, LanguageResource.StringConnect(nameList) + @"?", "Tip", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks only when a print is running. Once the user agrees, or when nothing is printing, it
        /// cancels all jobs and waits up to 20 seconds for the queue thread. Returns false only
        /// when the user declines.
        /// </summary>
        private bool ExitApp_CancelJob()
        {
            this.log.Info("exit app : cancel job");

            if (PrinterStatusDLL.PrinterStatus_IsPrinting() == true)
            {
                if (Confirm_CancelJob() == false)
                {
                    return false;
                }
            }

            // The cancel and wait run even when nothing is printing, so queued jobs are cleared
            // before the form closes.
            PrintQueueManager.Instance.CancelAllJob(true);
            PrintQueueManager.Instance.WaitExit_ThreadPrintQueue(20 * 1000);

            return true;
        }

        //----------

        private MenuStrip CreateMainMenuStrip()
        {
            // The File, Tool, Option and Help menus are added in a fixed order, each followed by a
            // coloured separator, with the test menu last when it is enabled.
            MenuStripEx menuStrip = new MenuStripEx();

            //----------
            menuStrip.BackColor = Color.FromArgb(240, 241, 246);
            //----------
            menuStrip.Items.Add(new Menu_File().MenuFile);
            menuStrip.Items.Add(new Pelvilia.Common.UI.CustomControl.CustomToolStripSeparator(Color.FromArgb(182, 202, 213)));
            //----------
            menuStrip.Items.Add(new Menu_Tool().MenuTools);
            menuStrip.Items.Add(new Pelvilia.Common.UI.CustomControl.CustomToolStripSeparator(Color.FromArgb(182, 202, 213)));
            //----------
            menuStrip.Items.Add(new Menu_Option().MenuOption);
            menuStrip.Items.Add(new Pelvilia.Common.UI.CustomControl.CustomToolStripSeparator(Color.FromArgb(182, 202, 213)));
            //----------
            menuStrip.Items.Add(new Menu_Help().MenuHelp);
            menuStrip.Items.Add(new Pelvilia.Common.UI.CustomControl.CustomToolStripSeparator(Color.FromArgb(182, 202, 213)));
            // The test menu is added only when a marker file exists at a fixed path. Otherwise the
            // strip ends with the separator after Help.
            AddMenu_Test(menuStrip);

            //----------
            GlobalOption.Instance.SetFont_AdjustControlSize(menuStrip);
            //----------
            return menuStrip;
        }

        private void AddMenu_Test(MenuStrip menuStrip)
        {
            // If the marker file is missing, the method returns without adding anything.
            if (File.Exists(@"e:\SRC\Developer_Debug_Flag_File_Workstation.txt") == false)
                return;

            menuStrip.Items.Add(new Pelvilia.Pcs.UI.Main.Menu.Menu_Test().MenuTest);


        }


        //--------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, dispose all managed resources.
            if (disposing && (components != null))
            {
                // The container is disposed only on an explicit dispose, not from a finalizer. The
                // rest of the teardown is in MainForm_Disposed.
                components.Dispose();
            }
            //-----
            // Call Dispose method of base class.
            base.Dispose(disposing);
        }

        //--------------------------------------------------
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 262);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.ResumeLayout(false);

        }

        //--------------------------------------------------

        private IContainer components;
    }
}
