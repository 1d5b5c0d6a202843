/*
 * Builds and drives the main window's toolbar for a printer. One shared instance lazily creates
 * each button with a common look and wires its click or press/release handlers. Those handlers
 * turn into motor jogs, origin moves, job add/remove/print/cancel and pause/resume calls on the
 * printer libraries. Load subscribes to job-selection, print-queue, printer-message and LCD
 * events, and Dispose detaches them. Printer status and the selected job are cached in properties;
 * each change queues UI work through StaticHelper.BeginInvoke_Custom on the main form, where
 * per-status handlers set which buttons are enabled. Many action methods check their own button's
 * Enabled flag first, so those status-driven states also gate commands that arrive from the LCD.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Pelvilia.Common.UI.CustomButton;
using Pelvilia.Common.Tools;

using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Param;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Config.Global;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

using Pelvilia.Pcs.UI.Main.Menu;
using Pelvilia.Pcs.UI.Config.PWC;
using Pelvilia.Pcs.UI.Config.Other;

namespace Pelvilia.Pcs.UI.Main.Toolbar
{
    public class ToolbarCollection
    {
        private log4net.ILog _log;
        /// <summary>
        /// Built on first use. GetCurrentMethod inside this getter has ToolbarCollection as its
        /// declaring type, so the logger is named after this class's full name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (null == _log)
                {
                    string strFullName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(strFullName);
                }
                return _log;
            }
        }

        #region "Singleton"
        private static ToolbarCollection _instance;

        /// <summary>
        /// Created on the first read and then kept. Every caller shares this one object and its
        /// cached buttons, including the handlers Load registers.
        /// </summary>
        public static ToolbarCollection Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new ToolbarCollection();
                }
                return _instance;
            }
        }
        #endregion

        #region "Button : SetAsOrigin - Z"
        private CustomToolbarButton _button_SetAsOrigin_Z;
        /// <summary>
        /// Like every button property here, this builds the button on first read from a fresh
        /// default param. It points the button at its image under the startup folder, sets
        /// localized text (here with a "(Z)" suffix; the X button has none) and attaches the
        /// handler. Later reads return the cached button, so the status handlers that set Enabled
        /// also create any button not yet read.
        /// </summary>
        public CustomToolbarButton Button_SetAsOrigin_Z
        {
            get
            {
                if (null == _button_SetAsOrigin_Z)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_SetAsOrigin_Z.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set_As_Origin)) + @"(Z)";
                    _button_SetAsOrigin_Z = new CustomToolbarButton(param);
                    _button_SetAsOrigin_Z.Click += _buttonSetAsOrigin_Z_Click;
                }

                return _button_SetAsOrigin_Z;
            }
        }

        void _buttonSetAsOrigin_Z_Click(object sender, EventArgs e)
        {
            SetAsOrigin_Z();
        }

        /// <summary>
        /// Returns without effect when the button is disabled or the printer is in emergency.
        /// Otherwise it stores the current Z motor position exactly as read, in pulses, unlike the
        /// X and Y versions, which convert to millimetres first.
        /// </summary>
        void SetAsOrigin_Z()
        {
            if(false == this.Button_SetAsOrigin_Z.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            int pulse = Command_CommonDLL.MotorPosition_Z_Pulse_Get();
            ZOriginControl.Instance.ZOrigin_pulse = pulse;
        }
        #endregion

        #region "Button : SetAsOrigin - Y"
        private CustomToolbarButton _button_SetAsOrigin_Y;
        public CustomToolbarButton Button_SetAsOrigin_Y
        {
            get
            {
                if (null == _button_SetAsOrigin_Y)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_SetAsOrigin_Y.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set_As_Origin)) + @"(Y)";
                    _button_SetAsOrigin_Y = new CustomToolbarButton(param);
                    _button_SetAsOrigin_Y.Click += _buttonSetAsOrigin_Y_Click;
                }

                return _button_SetAsOrigin_Y;
            }
        }

        void _buttonSetAsOrigin_Y_Click(object sender, EventArgs e)
        {
            SetAsOrigin_Y();
        }

        /// <summary>
        /// Reads the Y motor position into pulse. A failed read is logged and shown in a localized
        /// box owned by the main form. On success the pulses are converted to millimetres from the
        /// base calibration step and the head's Y resolution, and the result is stored on
        /// YOriginControl.
        /// </summary>
        void SetAsOrigin_Y()
        {
            if (false == this.Button_SetAsOrigin_Y.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            int pulse = 0;
            if(false == Command_CommonDLL.MotorPosition_Y_Get(ref pulse, false, 100, IntPtr.Zero))
            {
                log.Error("Command_CommonDLL.MotorPosition_Y_Get(...) failure.");
                MessageBox.Show(MainFormParam.MainForm, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure), @"Tip");
                return;
            }

            SSingleStepParam singleStepParam = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();
            // Example: step pulse 2000, headNozzle 200 and Y resolution 100 give headNozzle /
            // resolution = 2.0, so fPerPixel_mm is 1000. The cast to double keeps that inner
            // division from truncating when both operands are integers.
            double fPerPixel_mm = singleStepParam.pulse / ((double)singleStepParam.headNozzle / GlobalConfigDLL.CartInfo_HeadResolution_Y_Get());
            // Continuing the example, a motor reading of 5000 gives 5000 / 1000 = 5, times 25.4 =
            // 127 mm. All of this is double arithmetic, so a zero step pulse or a zero inner ratio
            // produces an infinite or NaN value rather than an exception, and that value is what
            // gets stored.
            double yOrigin = pulse / fPerPixel_mm * 25.4;

            YOriginControl.Instance.YOrigin_mm = (float)yOrigin;
        }
        #endregion

        #region "Button : SetAsOrigin - X"
        private CustomToolbarButton _button_SetAsOrigin_X;
        public CustomToolbarButton Button_SetAsOrigin_X
        {
            get
            {
                if (null == _button_SetAsOrigin_X)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_SetAsOrigin_X.png");
                    param.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set_As_Origin);
                    _button_SetAsOrigin_X = new CustomToolbarButton(param);
                    _button_SetAsOrigin_X.Click += _buttonSetAsOrigin_X_Click;
                }

                return _button_SetAsOrigin_X;
            }
        }

        void _buttonSetAsOrigin_X_Click(object sender, EventArgs e)
        {
            SetAsOrigin_X();
        }

        /// <summary>
        /// Sets the X origin from the current X motor position, converted to millimetres, and then
        /// sends X to origin. This is the only origin setter that also moves the motor afterwards.
        /// </summary>
        void SetAsOrigin_X()
        {
            if(false == this.Button_SetAsOrigin_X.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            int pulse = 0;
            // A failed position read is logged and reported with a fixed "Offline" box that has no
            // owner window. Nothing is stored and no move is made.
            if(false == Command_CommonDLL.MotorPosition_X_Get(ref pulse, false, 100, IntPtr.Zero))
            {
                log.Error("offline");
                MessageBox.Show(@"Offline");
                return;
            }

            // Everything after the read shares one try block. An exception from the resolution
            // read, the origin store or the move call is logged and reported as localized failure,
            // printer-busy and try-later text.
            try
            {
                int resolutionX = GlobalConfigDLL.XPrinterResolution_Max_Get();
                float xOrigin = 0;
                // A resolution of 0 skips the division and leaves 0, so the origin becomes 0 mm
                // instead of dividing by zero. Example: pulse 7200 at resolution 720 gives 10,
                // times 25.4 is 254 mm.
                if(0 != resolutionX)
                {
                    xOrigin = ((float)pulse) / resolutionX;
                }

                xOrigin *= 25.4f;
                log.Info("motorPos(pixel) = " + pulse.ToString() + ",xOrigin(mm) = " + xOrigin.ToString());

                // The origin is stored before the move call. If Motor2Origin_X then throws, the
                // new origin stays recorded and only the failure box appears.
                XOriginControl.Instance.XOrigin_mm = xOrigin;
                MoveRelative_XDLL.Motor2Origin_X(EMotorParamType.X, true, IntPtr.Zero, 30000, true);
            }
            catch(Exception exp)
            {
                log.Error(exp);

                string strMsg = LanguageResource.StringConnect(new List<string>()
                {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure), @":",
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_PrinterMayBeBusy),FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_TryAgainLater), 
                });

                MessageBox.Show(MainFormParam.MainForm, strMsg, @"Tip");
            }

        }
        
        /// <summary>
        /// The LCD SetAsOrigin_X key reaches SetAsOrigin_X only through this queued delegate. The
        /// Enabled and emergency checks therefore run inside the delegate, using whatever button
        /// state the status handlers have set by then.
        /// </summary>
        void SetAsOrigin_X_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                SetAsOrigin_X();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }
        #endregion

        #region "Button : MediaFeed"
        private CustomToolbarButton _button_AutoMediaPosition;
        public CustomToolbarButton Button_AutoMediaPosition
        {
            get
            {
                if (null == _button_AutoMediaPosition)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_AutoMediaPosition.png");
                    // The caption is four localized words (media, feed, backward, origin) joined
                    // by LanguageResource.StringConnect.
                    param.Text = LanguageResource.StringConnect(new List<string>()
                        {
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_Feed),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Backward),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin)
                        }
                    );

                    _button_AutoMediaPosition = new CustomToolbarButton(param);
                    _button_AutoMediaPosition.Click += _button_AutoMediaPosition_Click;
                }

                return _button_AutoMediaPosition;
            }
        }

        /// <summary>
        /// Makes the same AutoSetOrigin_X call, with the same 60000 and flags, as the LCD
        /// AutoMediaPosition key.
        /// </summary>
        void _button_AutoMediaPosition_Click(object sender, EventArgs e)
        {
            MoveRelative_XDLL.AutoSetOrigin_X(true, IntPtr.Zero, 60000,true);
        }
        #endregion

        #region "Button : GotoOrigin - X"
        private CustomToolbarButton _button_GotoOrigin_X;
        public CustomToolbarButton Button_GotoOrigin_X
        {
            get
            {
                if (null == _button_GotoOrigin_X)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_GotoOrigin_X.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin));
                    _button_GotoOrigin_X = new CustomToolbarButton(param);
                    _button_GotoOrigin_X.Click += _buttonGotoOrigin_X_Click;
                }

                return _button_GotoOrigin_X;
            }
        }

        void _buttonGotoOrigin_X_Click(object sender, EventArgs e)
        {
            // The click goes through the queued form, so GotoOrigin_X's Enabled and emergency
            // checks are evaluated inside the queued delegate rather than in the click handler.
            GotoOrigin_X_UIThread();
        }

        void GotoOrigin_X_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                GotoOrigin_X();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        /// <summary>
        /// Skips when the button is disabled or the printer is in emergency. Otherwise it sends X
        /// to origin through MoveRelative_XDLL, the same call SetAsOrigin_X makes after storing a
        /// new origin.
        /// </summary>
        void GotoOrigin_X()
        {
            if(false == this.Button_GotoOrigin_X.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            MoveRelative_XDLL.Motor2Origin_X(EMotorParamType.X, true, IntPtr.Zero, 30000, true);
        }
        #endregion

        #region "Button : GotoOrigin - Y"
        private CustomToolbarButton _button_GotoOrigin_Y;
        public CustomToolbarButton Button_GotoOrigin_Y
        {
            get
            {
                if (null == _button_GotoOrigin_Y)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_GotoOrigin_Y.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin));
                    _button_GotoOrigin_Y = new CustomToolbarButton(param);
                    _button_GotoOrigin_Y.Click += _buttonGotoOrigin_Y_Click;
                }

                return _button_GotoOrigin_Y;
            }
        }
        void _buttonGotoOrigin_Y_Click(object sender, EventArgs e)
        {
            GotoOrigin_Y_UIThread();
        }

        void GotoOrigin_Y_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                GotoOrigin_Y();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        /// <summary>
        /// Y uses MoveCommonDLL.Motor2Origin_Y rather than the X library, and passes no numeric
        /// argument.
        /// </summary>
        void GotoOrigin_Y()
        {
            if(false == this.Button_GotoOrigin_Y.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            MoveCommonDLL.Motor2Origin_Y(true, IntPtr.Zero,true);
        }
        #endregion

        #region "Button : GotoOrigin - Z"
        private CustomToolbarButton _button_GotoOrigin_Z;
        public CustomToolbarButton Button_GotoOrigin_Z
        {
            get
            {
                if (null == _button_GotoOrigin_Z)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_GotoOrigin_Z.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin));
                    _button_GotoOrigin_Z = new CustomToolbarButton(param);
                    _button_GotoOrigin_Z.Click += _buttonGotoOrigin_Z_Click;
                }

                return _button_GotoOrigin_Z;
            }
        }

        void _buttonGotoOrigin_Z_Click(object sender, EventArgs e)
        {
            GotoOrigin_Z_UIThread();
        }

        void GotoOrigin_Z_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                GotoOrigin_Z();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        /// <summary>
        /// Same guards as the X and Y versions. Note that the Z call puts 30000 before the pointer
        /// argument, the reverse of the X call's order.
        /// </summary>
        void GotoOrigin_Z()
        {
            if (false == this.Button_GotoOrigin_Z.Enabled)
            {
                return;
            }

            if(true == GlobalConfigDLL.IsEmergency)
            {
                return;
            }

            MoveCommonDLL.Motor2Origin_Z(true, 30000,IntPtr.Zero, true);
        }
        #endregion

        #region "Button : MoveDown - Z"
        private CustomToolbarButton _button_MoveDown_Z;
        /// <summary>
        /// A press-and-hold button with no Click handler. MouseDown starts the move, and both
        /// MouseUp and MouseLeave stop it, so dragging the pointer off the button while it is held
        /// also ends the jog.
        /// </summary>
        public CustomToolbarButton Button_MoveDown_Z
        {
            get
            {
                if (null == _button_MoveDown_Z)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveDown_Z.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down));
                    _button_MoveDown_Z = new CustomToolbarButton(param);
                    _button_MoveDown_Z.MouseDown += _buttonMoveDown_Z_MouseDown;
                    _button_MoveDown_Z.MouseUp += _buttonMoveDown_Z_MouseUp;
                    _button_MoveDown_Z.MouseLeave += _buttonMoveDown_Z_MouseLeave;
                }

                return _button_MoveDown_Z;
            }
        }

        void _buttonMoveDown_Z_MouseLeave(object sender, EventArgs e)
        {
            Move_Z_Stop();
        }

        void _buttonMoveDown_Z_MouseUp(object sender, MouseEventArgs e)
        {
            Move_Z_Stop();
        }

        void _buttonMoveDown_Z_MouseDown(object sender, MouseEventArgs e)
        {
            MoveDown_Z_Start(true);
        }

        
        /// <summary>
        /// Public so that other code can start the same jog. updatePrinterStatus goes through as
        /// the third MotorMoveStart argument; the toolbar button passes true.
        /// </summary>
        public void MoveDown_Z_Start(bool updatePrinterStatus)
        {
            // As for the up move: without a head up/down axis Move_Z_Stop does nothing, so a move
            // started here would never be stopped.
            if(false == GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                return;
            }

            if(false == this.Button_MoveDown_Z.Enabled)
            {
                return;
            }

            // A fresh UDirectionType with only z set tells MoveProcedure_Z the direction. The Y
            // and X starts set only their own field in the same way.
            UDirectionType mouseDownMessage_MoveZ;
            mouseDownMessage_MoveZ = new UDirectionType();
            mouseDownMessage_MoveZ.z = EScanDirection_Z.Up2Down;
            MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStart(mouseDownMessage_MoveZ, true, updatePrinterStatus);
        }
        #endregion

        #region "Button : MoveUp - Z"
        private CustomToolbarButton _button_MoveUp_Z;
        public CustomToolbarButton Button_MoveUp_Z
        {
            get
            {
                if (null == _button_MoveUp_Z)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveUp_Z.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up));
                    _button_MoveUp_Z = new CustomToolbarButton(param);
                    _button_MoveUp_Z.MouseDown += _buttonMoveUp_Z_MouseDown;
                    _button_MoveUp_Z.MouseUp += _buttonMoveUp_Z_MouseUp;
                    _button_MoveUp_Z.MouseLeave += _buttonMoveUp_Z_MouseLeave;
                }

                return _button_MoveUp_Z;
            }
        }

        void _buttonMoveUp_Z_MouseLeave(object sender, EventArgs e)
        {
            Move_Z_Stop();
        }

        void _buttonMoveUp_Z_MouseUp(object sender, MouseEventArgs e)
        {
            Move_Z_Stop();
        }

        void _buttonMoveUp_Z_MouseDown(object sender, MouseEventArgs e)
        {
            MoveUp_Z_Start(true);
        }
        
        /// <summary>
        /// Mirror of MoveDown_Z_Start using Down2Up. The axis check comes before the Enabled check,
        /// so without a head up/down axis the button state is never read.
        /// </summary>
        public void MoveUp_Z_Start(bool updatePrinterStatus)
        {
            if(false == GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                return;
            }

            if (false == this.Button_MoveUp_Z.Enabled)
            {
                return;
            }

            UDirectionType mouseDownMessage_MoveZ;
            mouseDownMessage_MoveZ = new UDirectionType();
            mouseDownMessage_MoveZ.z = EScanDirection_Z.Down2Up;
            MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStart(mouseDownMessage_MoveZ, true, updatePrinterStatus);
        }

        /// <summary>
        /// Apart from the axis check this stops unconditionally and ignores Enabled. A release
        /// therefore still stops a jog even if a status update disabled the button while it was
        /// held.
        /// </summary>
        public void Move_Z_Stop()
        {
            if (false == GlobalConfigDLL.ZAxisParam_Exist_HeadUpDown_Get())
            {
                return;
            }

            MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStop(true);
        }
        #endregion

        #region "Button : MoveDown - Y"
        private CustomToolbarButton _button_MoveDown_Y;
        public CustomToolbarButton Button_MoveDown_Y
        {
            get
            {
                if (null == _button_MoveDown_Y)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveDown_Y.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Down));
                    _button_MoveDown_Y = new CustomToolbarButton(param);
                    _button_MoveDown_Y.MouseDown += _buttonMoveDown_Y_MouseDown;
                    _button_MoveDown_Y.MouseUp += _buttonMoveDown_Y_MouseUp;
                    _button_MoveDown_Y.MouseLeave += _buttonMoveDown_Y_MouseLeave;
                }

                return _button_MoveDown_Y;
            }
        }


        void _buttonMoveDown_Y_MouseLeave(object sender, EventArgs e)
        {
            Move_Y_Stop();
        }

        void _buttonMoveDown_Y_MouseUp(object sender, MouseEventArgs e)
        {
            Move_Y_Stop();
        }

        void _buttonMoveDown_Y_MouseDown(object sender, MouseEventArgs e)
        {
            MoveDown_Y_Start();
        }

        
        /// <summary>
        /// Unlike Z, there is no axis-existence check here. "Down" maps to Back2Front, and both
        /// flags passed to MotorMoveStart are true. The LCD MoveDown_Start key calls this too, so
        /// the button's Enabled state gates that key as well.
        /// </summary>
        public void MoveDown_Y_Start()
        {
            if(false == this.Button_MoveDown_Y.Enabled)
            {
                return;
            }

            UDirectionType mouseDownMessage_MoveY;
            mouseDownMessage_MoveY = new UDirectionType();
            mouseDownMessage_MoveY.y = EScanDirection_Y.Back2Front;

            MoveProcedureManager.Instance.MoveProcedure_Y.MotorMoveStart(mouseDownMessage_MoveY, true, true);
        }
        #endregion

        #region "Button : MoveUp - Y"
        private CustomToolbarButton _button_MoveUp_Y;
        public CustomToolbarButton Button_MoveUp_Y
        {
            get
            {
                if (null == _button_MoveUp_Y)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveUp_Y.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Up));
                    _button_MoveUp_Y = new CustomToolbarButton(param);
                    _button_MoveUp_Y.MouseDown += _buttonMoveUp_Y_MouseDown;
                    _button_MoveUp_Y.MouseUp += _buttonMoveUp_Y_MouseUp;
                    _button_MoveUp_Y.MouseLeave += _buttonMoveUp_Y_MouseLeave;
                }

                return _button_MoveUp_Y;
            }
        }

        void _buttonMoveUp_Y_MouseLeave(object sender, EventArgs e)
        {
            Move_Y_Stop();
        }

        void _buttonMoveUp_Y_MouseUp(object sender, MouseEventArgs e)
        {
            Move_Y_Stop();
        }

        void _buttonMoveUp_Y_MouseDown(object sender, MouseEventArgs e)
        {
            MoveUp_Y_Start();
        }

        
        /// <summary>
        /// "Up" maps to Front2Back. The LCD MoveUp_Start key also comes here and is refused while
        /// the button is disabled.
        /// </summary>
        public void MoveUp_Y_Start()
        {
            if(false == this.Button_MoveUp_Y.Enabled)
            {
                return;
            }

            UDirectionType mouseDownMessage_MoveY;
            mouseDownMessage_MoveY = new UDirectionType();
            mouseDownMessage_MoveY.y = EScanDirection_Y.Front2Back;

            MoveProcedureManager.Instance.MoveProcedure_Y.MotorMoveStart(mouseDownMessage_MoveY, true, true);
        }

        /// <summary>
        /// Shared by MouseUp and MouseLeave of both Y buttons and by the LCD MoveUp_Stop and
        /// MoveDown_Stop keys. It has no Enabled check, so a stop always reaches MotorMoveStop.
        /// </summary>
        public void Move_Y_Stop()
        {
            MoveProcedureManager.Instance.MoveProcedure_Y.MotorMoveStop(true);
        }
        #endregion

        #region "Button : MoveRight - X"
        private CustomToolbarButton _button_MoveRight;
        public CustomToolbarButton Button_MoveRight
        {
            get
            {
                if (null == _button_MoveRight)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveRight.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Right));
                    _button_MoveRight = new CustomToolbarButton(param);
                    _button_MoveRight.MouseDown += _buttonMoveRight_MouseDown;
                    _button_MoveRight.MouseUp += _buttonMoveRight_MouseUp;
                    _button_MoveRight.MouseLeave += _buttonMoveRight_MouseLeave;
                }

                return _button_MoveRight;
            }
        }

        void _buttonMoveRight_MouseLeave(object sender, EventArgs e)
        {
            Move_X_Stop();
        }

        void _buttonMoveRight_MouseUp(object sender, MouseEventArgs e)
        {
            Move_X_Stop();
        }

        void _buttonMoveRight_MouseDown(object sender, MouseEventArgs e)
        {
            MoveRight_Start();
        }

        
        /// <summary>
        /// Left2Right. The LCD MoveRight_Start key also calls this and is refused while the button
        /// is disabled.
        /// </summary>
        public void MoveRight_Start() 
        {
            if(false == this.Button_MoveRight.Enabled)
            {
                return;
            }

            UDirectionType mouseDownMessage_MoveX;
            mouseDownMessage_MoveX = new UDirectionType();
            mouseDownMessage_MoveX.x = EScanDirection_X.Left2Right;

            MoveProcedureManager.Instance.MoveProcedure_X.MotorMoveStart(mouseDownMessage_MoveX, true, true);
        }
        #endregion

        #region "Button : MoveLeft - X"
        private CustomToolbarButton _button_MoveLeft;
        public CustomToolbarButton Button_MoveLeft
        {
            get
            {
                if (null == _button_MoveLeft)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_MoveLeft.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move_Left));
                    _button_MoveLeft = new CustomToolbarButton(param);
                    _button_MoveLeft.MouseDown += _buttonMoveLeft_MouseDown;
                    _button_MoveLeft.MouseUp += _buttonMoveLeft_MouseUp;
                    _button_MoveLeft.MouseLeave += _buttonMoveLeft_MouseLeave;
                }

                return _button_MoveLeft;
            }
        }

        void _buttonMoveLeft_MouseLeave(object sender, EventArgs e)
        {
            Move_X_Stop();
        }

        void _buttonMoveLeft_MouseUp(object sender, MouseEventArgs e)
        {
            Move_X_Stop();
        }

        void _buttonMoveLeft_MouseDown(object sender, MouseEventArgs e)
        {
            MoveLeft_Start();
        }

        
        /// <summary>
        /// Shared by both X buttons' release and leave handlers and by the LCD MoveLeft_Stop and
        /// MoveRight_Stop keys.
        /// </summary>
        public void Move_X_Stop()
        {
            MoveProcedureManager.Instance.MoveProcedure_X.MotorMoveStop(true);
        }


        /// <summary>
        /// Right2Left. The LCD MoveLeft_Start key calls this too, behind the same Enabled gate.
        /// </summary>
        public void MoveLeft_Start()
        {
            if(false == this.Button_MoveLeft.Enabled)
            {
                return;
            }

            UDirectionType mouseDownMessage_MoveX;
            mouseDownMessage_MoveX = new UDirectionType();
            mouseDownMessage_MoveX.x = EScanDirection_X.Right2Left;

            MoveProcedureManager.Instance.MoveProcedure_X.MotorMoveStart(mouseDownMessage_MoveX, true, true);
        }
        #endregion


        #region "Button : CancelJob"
        private CustomToolbarButton _button_CancelJob;
        public CustomToolbarButton Button_CancelJob
        {
            get
            {
                if (null == _button_CancelJob)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_CancelJob.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel)); 
                    _button_CancelJob = new CustomToolbarButton(param);
                    _button_CancelJob.Click += _buttonCancelJob_Click;
                }

                return _button_CancelJob;
            }
        }

        /// <summary>
        /// One button serves two purposes, chosen by the status read live from PrinterStatusDLL.
        /// While that status is Clean, the button aborts the cleaning run with no confirmation; in
        /// any other status it goes to CancelJob.
        /// </summary>
        void _buttonCancelJob_Click(object sender, EventArgs e)
        {
            log.Info("_buttonCancel_Click");
            if(EPrinterStatus.Clean == PrinterStatusDLL.PrinterStatus_Get())
            {
                CancelClean();
                return;
            }

            CancelJob();
        }

        void CancelClean()
        {
            PWCControllerDLL.CleanProcessor_Abort();
        }

        /// <summary>
        /// Does nothing unless PrinterStatus_IsPrinting reports true. It then asks for
        /// confirmation, and only OK cancels every queued job through CancelAllJob(true).
        /// </summary>
        public void CancelJob()
        {
            if (false == PrinterStatusDLL.PrinterStatus_IsPrinting())
            {    
                return;
            }

            log.Info(@"button: cancel job");
            if (false == Confirm_CancelJob())
            {
                return;
            }

            PrintQueueManager.Instance.CancelAllJob(true);
        }

        bool Confirm_CancelJob()
        {
            // The OK/Cancel box has no owner window. Its text joins localized Cancel and
            // are-you-sure with a trailing "?". Anything other than OK, including closing the box,
            // counts as a refusal.
            var confirmResult = MessageBox.Show(LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_AreYouSure)}) + @"?",  @"Tip",
                                 MessageBoxButtons.OKCancel);
            if (DialogResult.OK !=confirmResult)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region "Button : RemoveJob"
        private CustomToolbarButton _button_RemoveJob;
        public CustomToolbarButton Button_RemoveJob
        {
            get
            {
                if (null == _button_RemoveJob)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_RemoveJob.png");
                    // The caption joins the localized delete and are-you-sure strings.
                    param.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete), 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_AreYouSure)
                    });
                    _button_RemoveJob = new CustomToolbarButton(param);
                    _button_RemoveJob.Click += _buttonRemoveJob_Click;
                }

                return _button_RemoveJob;
            }
        }

        void _buttonRemoveJob_Click(object sender, EventArgs e)
        {
            RemoveJob();
        }

        /// <summary>
        /// Acts on the single selected element, which is the first of the current selection. With
        /// no selection it shows a fixed English message and removes nothing.
        /// </summary>
        public void RemoveJob()
        {
            if(null ==SelectedPreviewElement_Single)
            {
                MessageBox.Show(MainFormParam.MainForm, @"Please select one job at first.", @"Tip");
                return;
            }

            JobElementListManager.Instance.RemoveJobElement(SelectedPreviewElement_Single);
        }
        #endregion

        #region "Button : PauseResumeJob"

        private CustomToolbarButton _button_PauseResume;
        public CustomToolbarButton Button_PauseResume
        {
            get
            {
                if (null == _button_PauseResume)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_PauseJob.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pause));
                    _button_PauseResume = new CustomToolbarButton(param);
                    _button_PauseResume.Click += _buttonPauseResume_Click;
                    _button_PauseResume.Tag = EPrinterStatus.Printing_Pause;
                }

                return _button_PauseResume;
            }
        }

        void _buttonPauseResume_Click(object sender, EventArgs e)
        {
            log.Info("_buttonPauseResume_Click");
            Pause_Resume_Procedure();
        }

        /// <summary>
        /// Decides from the live status from PrinterStatusDLL, not the cached PrinterStatusType.
        /// Printing pauses, Printing_Pause resumes, and any other status is only logged as an
        /// error. The button image is never swapped here; that happens only in
        /// _Update_ButtonPauseResume, driven by status updates.
        /// </summary>
        public void Pause_Resume_Procedure()
        {
            EPrinterStatus printerStatus = PrinterStatusDLL.PrinterStatus_Get();
            switch (printerStatus)
            {
                case EPrinterStatus.Printing:
                    PauseJob();
                    break;

                case EPrinterStatus.Printing_Pause:
                    ResumeJob();
                    break;

                default:
                    log.Error("status = " + printerStatus.ToString()); 
                    break;
            }
        }

        /// <summary>
        /// PauseJob and ResumeJob are thin wrappers shared by the button, the LCD keys and, for
        /// pause, the printer message handler.
        /// </summary>
        void PauseJob()
        {
            DataProcessInterfaceDLL.Print_Pause();
        }

        void ResumeJob()
        {
            DataProcessInterfaceDLL.Print_Resume();
        }
        #endregion

        #region "event register"
        /// <summary>
        /// Subscribes to selection changes first and only then reads the current selection. A
        /// selection made before Load is picked up by the read, and one made afterwards is caught
        /// by the event. Next it subscribes to queue-thread status and printer messages, then
        /// pushes the live printer status through PrinterStatusChanged so the per-status button
        /// states are applied once.
        /// </summary>
        public void Load()
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
            UpdateUI_BySelectedElement_UIThread();
            PrintQueueManager.Instance.Event_CustomThreadStatus_Changed += Instance_Event_CustomThreadStatus_Changed;
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
            PrinterStatusChanged(PrinterStatusDLL.PrinterStatus_Get());        

            // Reading Button_PrintJob here creates the print button if no earlier code has read
            // it.
            Button_PrintJob.MouseDown += ButtonPrint_MouseDown;

            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged += Instance_Event_LCDRelativeDataChanged;
        }

        /// <summary>
        /// Detaches each of the five handlers Load attached. The singleton and its cached buttons
        /// remain, so calling Load again re-attaches the handlers to the same objects.
        /// </summary>
        public void Dispose()
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            PrintQueueManager.Instance.Event_CustomThreadStatus_Changed -= Instance_Event_CustomThreadStatus_Changed;
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;

            Button_PrintJob.MouseDown -= ButtonPrint_MouseDown;

            LCDMsgProcessor.Instance.Event_LCDRelativeDataChanged -= Instance_Event_LCDRelativeDataChanged;
        }

        /// <summary>
        /// Callback from LCDMsgProcessor. CleanOption payloads carry an SLcdCleanData buffer and go
        /// to ProcessCleanOption_UIThread. Every other data type is treated as a key press, for
        /// which the buffer is not read. The chosen path's bool is returned to the caller.
        /// </summary>
        bool Instance_Event_LCDRelativeDataChanged(nint customParam, ELCDDataType dataType, nint dataBuffer, int dataBufferLen)
        {
            bool result = true;

            if(ELCDDataType.CleanOption == dataType)
            {
                result = ProcessCleanOption_UIThread(dataType, dataBuffer, dataBufferLen);
            }
            else
            {
                result = ProcessLCDKey_UIThread(dataType, dataBuffer, dataBufferLen);
            }

            return result;
        }

        bool ProcessCleanOption_UIThread(ELCDDataType dataType, nint dataBuffer, int dataBufferLen)
        {
            // Rejects a null pointer or any length other than the marshalled size of
            // SLcdCleanData, returning false; a zero-length buffer, for example, fails the size
            // test.
            if(IntPtr.Zero == dataBuffer || Marshal.SizeOf(typeof(SLcdCleanData)) != dataBufferLen)
            {
                log.Error("unexpected.");
                return false;
            }

            // The struct is copied out while the callback is still running. The queued delegate
            // captures only this copy and never touches dataBuffer afterwards.
            SLcdCleanData detailInfo = (SLcdCleanData)Marshal.PtrToStructure(dataBuffer, typeof(SLcdCleanData));

            MethodInvoker d = new MethodInvoker(() =>
            {
                ProcessLCDCleanOption(detailInfo);
                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);

            return true;
        }

        /// <summary>
        /// Starts the clean operation named by detailInfo.type and indexOfSubItem through
        /// PWCControllerDLL.MultipleOperation_2. It returns true whatever that call does.
        /// </summary>
        bool ProcessLCDCleanOption(SLcdCleanData detailInfo)
        {
            PWCControllerDLL.MultipleOperation_2(true, IntPtr.Zero, 300000, true, detailInfo.type, detailInfo.indexOfSubItem);
            return true;
        }


        bool ProcessLCDKey_UIThread(ELCDDataType dataType, nint dataBuffer, int dataBufferLen)
        {
            // Only dataType is captured for key events. The buffer and its length are dropped.
            MethodInvoker d = new MethodInvoker(() =>
            {
                ProcessLCDKey(dataType);

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);

            return true;
        }

        /// <summary>
        /// Maps each LCD key to the same methods the toolbar uses, so X and Y jog starts and the
        /// nozzle and pattern prints are refused while the matching button is disabled. Start and
        /// stop arrive as separate keys, taking the place of the mouse press and release. Unknown
        /// types reach default and do nothing, and the result is always true.
        /// </summary>
        bool ProcessLCDKey(ELCDDataType dataType)
        {
            switch(dataType)
            {
                case ELCDDataType.MoveLeft_Start:
                    this.MoveLeft_Start();
                    break;

                case ELCDDataType.MoveLeft_Stop:
                    this.Move_X_Stop();
                    break;

                case ELCDDataType.MoveLeft_Distance:
                    // Distance moves have no toolbar button and no Enabled gate; they go straight
                    // to MoveRelative_XDLL.
                    MoveRelative_XDLL.MotorMove_X_Distance_Left();
                    break;

                case ELCDDataType.MoveRight_Start:
                    this.MoveRight_Start();
                    break;

                case ELCDDataType.MoveRight_Stop:
                    this.Move_X_Stop();
                    break;

                case ELCDDataType.MoveRight_Distance:
                    MoveRelative_XDLL.MotorMove_X_Distance_Right();
                    break;

                case ELCDDataType.MoveUp_Start:
                    this.MoveUp_Y_Start();
                    break;

                case ELCDDataType.MoveUp_Stop:
                    this.Move_Y_Stop();
                    break;

                case ELCDDataType.MoveDown_Start:
                    this.MoveDown_Y_Start();
                    break;

                case ELCDDataType.MoveDown_Stop:
                    this.Move_Y_Stop();
                    break;

                // The Z keys build the direction and call MoveProcedure_Z directly instead of
                // going through MoveDown_Z_Start or MoveUp_Z_Start. Neither the head up/down axis
                // check nor the button's Enabled state applies, and false is passed as the third
                // argument where the toolbar passes true.
                case ELCDDataType.Move_Z_Down_Start:
                    {
                        UDirectionType lcdMessage_MoveDownZ = new UDirectionType();
                        lcdMessage_MoveDownZ.z = EScanDirection_Z.Up2Down;
                        MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStart(lcdMessage_MoveDownZ, true, false);
                    }
                    break;

                // Stops Z directly, without the axis check that Move_Z_Stop applies.
                case ELCDDataType.Move_Z_Down_Stop:
                    MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStop(true);
                    break;

                case ELCDDataType.Move_Z_Up_Start:
                    {
                        UDirectionType lcdMessage_MoveUpZ = new UDirectionType();
                        lcdMessage_MoveUpZ.z = EScanDirection_Z.Down2Up;
                        MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStart(lcdMessage_MoveUpZ, true, false);
                    }
                    break;

                case ELCDDataType.Move_Z_Up_Stop:
                    MoveProcedureManager.Instance.MoveProcedure_Z.MotorMoveStop(true);
                    break;

                case ELCDDataType.GotoOrigin_X:
                    // Goes through the queued helper, so GotoOrigin_X still applies its Enabled
                    // and emergency checks.
                    this.GotoOrigin_X_UIThread();
                    break;

                case ELCDDataType.SetAsOrigin_X:
                    this.SetAsOrigin_X_UIThread();
                    break;

                // Pause and resume bypass Pause_Resume_Procedure's status switch and call the
                // library directly. The LCD therefore decides which one is sent.
                case ELCDDataType.Printing_Pause:
                    log.Info("ELCDDataType::Printing_Pause");      
                    this.PauseJob();
                    break;

                case ELCDDataType.Printing_Resume:
                    this.ResumeJob();
                    break;

                case ELCDDataType.Printing_Cancel:
                    // Same Clean-or-other split as the cancel button, but with no printing check
                    // and no confirmation box. Outside Clean, every job is cancelled at once.
                    if(EPrinterStatus.Clean == PrinterStatusDLL.PrinterStatus_Get())
                    {
                        this.CancelClean();
                    }
                    else
                    {
                        PrintQueueManager.Instance.CancelAllJob(true);
                    }
                    break;

                case ELCDDataType.AutoMediaPosition:
                    MoveRelative_XDLL.AutoSetOrigin_X(true, IntPtr.Zero, 60000, true);
                    break;

                // Menu_CheckNozzle goes through CheckNozzle, and Pattern_CheckNozzle inlines the
                // same test, so both print the same pattern. Button_CheckNozzle's Enabled flag
                // gates every pattern key below, including the horizontal and longitudinal
                // calibration prints.
                case ELCDDataType.Menu_CheckNozzle:
                    this.CheckNozzle();
                    break;

                case ELCDDataType.Pattern_CheckNozzle:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle);
                    }
                    break;

                case ELCDDataType.Pattern_CheckNozzle_ExceptionInject:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle_Exception);
                    }
                    break;

                case ELCDDataType.Pattern_ExceptionInjection_Normal:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_ExceptionInjection_Normal);
                    }
                    break;

                case ELCDDataType.Pattern_ExceptionInjection_Serious:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_ExceptionInjection_Serious);
                    }
                    break;

                case ELCDDataType.Pattern_CheckNozzle_Normal:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle);
                    }
                    break;

                case ELCDDataType.Pattern_CheckNozzle_FillDot:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle_FillDot);
                    }
                    break;

                // The two horizontal keys share EPrintType.Pattern_Horizontal and differ only in
                // subtype. The stored calibration parameter is read, its type overwritten and
                // written back before printing, so the chosen subtype stays set in GlobalConfigDLL
                // afterwards.
                case ELCDDataType.Pattern_Horizon_Bidirection_ShortLine:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                        GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                        param.type = ECaliHorizonSubType.Pattern;
                        GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param);
                    
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Horizontal);
                    }
                    break;

                case ELCDDataType.Pattern_Horizon_Bidirection:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                        GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                        param.type = ECaliHorizonSubType.Bidirection;
                        GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param);

                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Horizontal);
                    }
                    break;

                case ELCDDataType.Pattern_Calibration_Longitudinal:
                    if(true == this.Button_CheckNozzle.Enabled)
                    {
                        PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Calibration_Longitudinal);
                    }
                    break;

                case ELCDDataType.SimulatePrint_Start:
                    // Simulated printing and the clean-height adjustment have no toolbar button
                    // and no Enabled gate here.
                    MoveRelative_XDLL.SimulatePrint_Start();
                    break;

                case ELCDDataType.SimulatePrint_Stop:
                    MoveRelative_XDLL.SimulatePrint_Stop();
                    break;

                case ELCDDataType.CleanConfig_AdjustHeadHeight:
                    MoveRelative_XDLL.CleanConfig_AdjustHeadHeight();
                    break;

                default:
                    break;
            }


            return true;
        }

        /// <summary>
        /// Shared by the nozzle-check button and the LCD Menu_CheckNozzle key. Nothing is printed
        /// while the button is disabled, which the status handlers allow only in Ready.
        /// </summary>
        void CheckNozzle()
        {
            if(false == this.Button_CheckNozzle.Enabled)
            {
                return;
            }

            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_CheckNozzle);
        }
        #endregion

        #region "Button MouseDown"
        void ButtonPrint_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region "message proc"
        /// <summary>
        /// Returns true whatever MessageProc returns.
        /// </summary>
        bool Instance_Event_Message(nint customParam, EMessageIdType messageId, nint messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        /// <summary>
        /// PrinterStatus messages are unmarshalled and passed on. Printing_Pause and
        /// Printing_Cancel act at once, with no status check and no confirmation. All other ids are
        /// ignored, and the return is always 0.
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            switch(messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // The struct is copied from messageBuffer immediately, while the callback
                        // still holds the buffer.
                        SPrinterStatusData detailInfo = (SPrinterStatusData)Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        this.PrinterStatusChanged(ref detailInfo);
                    }
                    break;

                case EMessageIdType.Printing_Pause:
                    log.Info("MessageId_Printing_Pause");      
                    this.PauseJob();
                    break;

                case EMessageIdType.Printing_Cancel:
                    log.Info("MessageId_Printing_Cancel");
                    PrintQueueManager.Instance.CancelAllJob(true);
                    break;
                 
                default:
                    break;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Copies the manager's current value instead of reading the event args. The setter ignores
        /// repeats, so only a real change refreshes the print button.
        /// </summary>
        private void Instance_Event_CustomThreadStatus_Changed(object sender, EventArgs e)
        {
            this.PrintQueueThreadStatus = (PrintQueueManager.Instance.PrintQueueThreadStatus);
        }

        /// <summary>
        /// Stores the new status at once on the calling thread, then queues
        /// UpdateUI_PrinterStatusChanged, which reads the field when it runs. If Printing and then
        /// Ready both arrive before the first queued update runs, both updates read Ready.
        /// </summary>
        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            this.PrinterStatusType = detailInfo.printerStatus;

            MethodInvoker d = new MethodInvoker(() =>
            {
                UpdateUI_PrinterStatusChanged();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);

            return 0;
        }


        /// <summary>
        /// Same as the ref overload but takes the status value itself; Load uses it with the live
        /// status from PrinterStatusDLL.
        /// </summary>
        int PrinterStatusChanged(EPrinterStatus printerStatus)
        {
            this.PrinterStatusType = printerStatus;

            MethodInvoker d = new MethodInvoker(() =>
            {
                UpdateUI_PrinterStatusChanged();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);

            return 0;
        }

        #region "update ui"
        private void UpdateUI_NoneHeadBoard()
        {

        }

        /// <summary>
        /// Enables every motion, origin, nozzle-check, media and clean button and disables cancel.
        /// Print and pause/resume are recalculated through their queued updaters because they
        /// depend on more than status. The remove, add, menu and head-protect buttons are never
        /// touched by any status handler.
        /// </summary>
        private void UpdateUI_Ready()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = true;
            this.Button_MoveRight.Enabled = true;
            this.Button_GotoOrigin_X.Enabled = true;
            this.Button_SetAsOrigin_X.Enabled = true;
            this.Button_MoveUp_Y.Enabled = true;
            this.Button_MoveDown_Y.Enabled = true;
            this.Button_GotoOrigin_Y.Enabled = true;
            this.Button_SetAsOrigin_Y.Enabled = true;
            this.Button_MoveUp_Z.Enabled = true;
            this.Button_MoveDown_Z.Enabled = true;
            this.Button_GotoOrigin_Z.Enabled = true;
            this.Button_SetAsOrigin_Z.Enabled = true;
            this.Button_CheckNozzle.Enabled = true;
            this.Button_AutoMediaPosition.Enabled = true;
            this.Button_Clean.Enabled = true;
        }

        private void UpdateUI_Moving_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                UpdateUI_Moving();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        private void UpdateUI_Moving()
        {

        }

        /// <summary>
        /// Despite the suffix, this sets Enabled directly; its only caller is
        /// UpdateUI_PrinterStatusChanged. MoveLeft and MoveRight are left alone, so the X jog in
        /// progress keeps its buttons and their stop handlers. Everything else that could start
        /// another motion or job is disabled.
        /// </summary>
        private void UpdateUI_Moving_X_UIThread()
        {
            Update_ButtonPrint_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        /// <summary>
        /// Leaves MoveUp_Y and MoveDown_Y untouched so the running Y jog can still be released, and
        /// disables the other motion, origin, job and tool buttons.
        /// </summary>
        private void UpdateUI_Moving_Y_UIThread()
        {
            Update_ButtonPrint_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        private void Update_ButtonPauseResume_UIThread()  
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                _Update_ButtonPauseResume();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        /// <summary>
        /// Reads the cached PrinterStatusType. Printing enables the button with the pause image,
        /// Printing_Pause enables it with the resume image, and any other status disables it
        /// without changing the image.
        /// </summary>
        private void _Update_ButtonPauseResume()
        {
            switch (this.PrinterStatusType)
            {
                case EPrinterStatus.Printing:
                    this.Button_PauseResume.Enabled = true;
                    ButtonPauseResume_CanPause();
                    break;

                case EPrinterStatus.Printing_Pause:
                    this.Button_PauseResume.Enabled = true;
                    ButtonPauseResume_CanResume();
                    break;

                default:
                    this.Button_PauseResume.Enabled = false;
                    break;
            }
        }

        public void ButtonPauseResume_CanPause()
        {
            // Changes only ImageFileFullPath on this button's own param object.
            // CustomToolbarButtonParam_Create returns a new param for each button, so no other
            // button's image is affected.
            this.Button_PauseResume.CustomToolbarButtonParam.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_PauseJob.png");
        }

        public void ButtonPauseResume_CanResume()
        {
            this.Button_PauseResume.CustomToolbarButtonParam.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_ResumeJob.png");
        }

        /// <summary>
        /// Leaves MoveUp_Z and MoveDown_Z untouched for the running Z jog and disables the rest,
        /// including X and Y jogging.
        /// </summary>
        private void UpdateUI_Moving_Z_UIThread()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }



        /// <summary>
        /// Every motion, origin, tool and clean button is off and only cancel is on. Print stays
        /// possible only through _Update_ButtonPrint's own three-way test.
        /// </summary>
        private void UpdateUI_Printing()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = true;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        /// <summary>
        /// Changes only the listed buttons; all others keep their previous state. Coming from
        /// Printing, X jog, Z jog and clean become usable again, while Y jog, every origin button,
        /// nozzle check and print stay as UpdateUI_Printing left them.
        /// </summary>
        private void UpdateUI_Printing_Pause_UIThread()
        {
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = true;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = true;//pause maybe abort,resume maybe again,set clean UI can enable;otherwise, set header origin Z may be invalid
            this.Button_MoveDown_Z.Enabled = true;
            this.Button_MoveUp_Z.Enabled = true;
            this.Button_MoveLeft.Enabled = true;
            this.Button_MoveRight.Enabled = true;
        }

        /// <summary>
        /// Only cancel is disabled here. The pause/resume refresh then disables that button too,
        /// since the status is neither Printing nor Printing_Pause.
        /// </summary>
        private void UpdateUI_Printing_Cancel_UIThread()
        {
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = false;
        }

        /// <summary>
        /// Error and Offline disable the same full set. Print is still recalculated, but its status
        /// test fails for both statuses, so it ends up disabled as well.
        /// </summary>
        private void UpdateUI_Error()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        private void UpdateUI_Offline()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonPauseResume_UIThread();

            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        /// <summary>
        /// Disables the same set as Offline, but print and pause/resume are not recalculated and
        /// keep whatever state they had.
        /// </summary>
        private void UpdateUI_Initializing()
        {
            this.Button_CancelJob.Enabled = false;
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
        }

        private void UpdateUI_Measure_Width_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                UpdateUI_Measure_Width();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        private void UpdateUI_Measure_Width()
        {

        }

        /// <summary>
        /// Cancel is the only button enabled, and while the status is Clean it routes through
        /// _buttonCancelJob_Click to CancelClean. Print and pause/resume are disabled directly here
        /// rather than through their updaters.
        /// </summary>
        private void UpdateUI_Clean()
        {
            this.Button_MoveLeft.Enabled = false;
            this.Button_MoveRight.Enabled = false;
            this.Button_GotoOrigin_X.Enabled = false;
            this.Button_SetAsOrigin_X.Enabled = false;
            this.Button_MoveUp_Y.Enabled = false;
            this.Button_MoveDown_Y.Enabled = false;
            this.Button_GotoOrigin_Y.Enabled = false;
            this.Button_SetAsOrigin_Y.Enabled = false;
            this.Button_MoveUp_Z.Enabled = false;
            this.Button_MoveDown_Z.Enabled = false;
            this.Button_GotoOrigin_Z.Enabled = false;
            this.Button_SetAsOrigin_Z.Enabled = false;
            this.Button_CheckNozzle.Enabled = false;

            this.Button_CancelJob.Enabled = true;
            this.Button_AutoMediaPosition.Enabled = false;
            this.Button_Clean.Enabled = false;
            this.Button_PauseResume.Enabled = false;
            this.Button_PrintJob.Enabled = false;
        }

        private void UpdateUI_Clean_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                UpdateUI_Clean();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }
        #endregion

        /// <summary>
        /// Runs on the main form's thread, queued by PrinterStatusChanged. Statuses with no case,
        /// and HeadBoard_Moving and Print_BeforePrint_Wait, leave every button as it was. NoneHeadBoard,
        /// Moving and Measure_PlatformWidth reach handlers that change nothing.
        /// </summary>
        private void UpdateUI_PrinterStatusChanged()
        {
            // Within this switch, only Moving, Measure_PlatformWidth and Clean queue a further
            // delegate. The handlers for Moving_X/Y/Z, Printing_Pause and Printing_Cancel set
            // buttons directly despite their suffix.
            switch (this.PrinterStatusType)
            {
                case EPrinterStatus.Offline:
                    UpdateUI_Offline();
                    break;

                case EPrinterStatus.Initializing:
                    UpdateUI_Initializing();
                    break;

                case EPrinterStatus.NoneHeadBoard:
                    UpdateUI_NoneHeadBoard();
                    break;

                case EPrinterStatus.Ready:
                    UpdateUI_Ready();
                    break;

                case EPrinterStatus.Error:
                    UpdateUI_Error();
                    break;

                case EPrinterStatus.Moving:
                    UpdateUI_Moving_UIThread();
                    break;

                case EPrinterStatus.Moving_X:
                    UpdateUI_Moving_X_UIThread();
                    break;

                case EPrinterStatus.Moving_Y:
                    UpdateUI_Moving_Y_UIThread();
                    break;

                case EPrinterStatus.Moving_Z:
                    UpdateUI_Moving_Z_UIThread();
                    break;

                case EPrinterStatus.Printing:
                    UpdateUI_Printing();
                    break;

                case EPrinterStatus.Printing_Pause:
                    UpdateUI_Printing_Pause_UIThread();
                    break;

                case EPrinterStatus.Printing_Cancel:
                    UpdateUI_Printing_Cancel_UIThread();
                    break;

                case EPrinterStatus.Measure_PlatformWidth:
                    UpdateUI_Measure_Width_UIThread();
                    break;

                case EPrinterStatus.HeadBoard_Moving:
                case EPrinterStatus.Print_BeforePrint_Wait:
                    break;

                case EPrinterStatus.Clean:
                    UpdateUI_Clean_UIThread();
                    break;

                default:
                    break;
            }
        }
        #region Event Register
        void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // Replaces the whole list through the setter, which derives the single selection from
            // it.
            this.AllSelectedPreviewElement = e.SelectedJobElement;
        }
        #endregion
        #region "SelectedPreviewElement"

        private List<PrintJobElement> _allSelectedPreviewElement;
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            get
            {
                return _allSelectedPreviewElement;
            }

            set
            {
                // The first element becomes the single selection; a null or empty list gives null.
                // Example: selecting jobs A, B and C makes A the element that print and remove act
                // on.
                _allSelectedPreviewElement = value;

                PrintJobElement printJobElement_Single = null;
                if(null != _allSelectedPreviewElement && 0 < _allSelectedPreviewElement.Count)
                {
                    printJobElement_Single = _allSelectedPreviewElement[0];
                }

                this.SelectedPreviewElement_Single = printJobElement_Single;
            }
        }

        private PrintJobElement _selectedPreviewElement_Single;
        public PrintJobElement SelectedPreviewElement_Single
        {
            get
            {
                return _selectedPreviewElement_Single;
            }

            set
            {
                // The same reference returns early, so reselecting the same first job neither
                // moves the refresh subscription nor refreshes the buttons.
                if(_selectedPreviewElement_Single == value)
                {
                    return;
                }

                if(null != _selectedPreviewElement_Single)
                {
                    // NeedRefresh is moved from the old element to the new one. Only the current
                    // selection can then trigger refreshes, and a job that is no longer selected
                    // is not left subscribed.
                    _selectedPreviewElement_Single.Event_NeedRefresh -= _selectedPreviewElement_Single_Event_NeedRefresh;
                }

                _selectedPreviewElement_Single = value;

                if(null != _selectedPreviewElement_Single)
                {
                    _selectedPreviewElement_Single.Event_NeedRefresh += _selectedPreviewElement_Single_Event_NeedRefresh;
                }

                UpdateUI_BySelectedElement_UIThread();
            }
        }

        void _selectedPreviewElement_Single_Event_NeedRefresh(object sender, EventArgs e)
        {
            UpdateUI_BySelectedElement_UIThread();
        }

        /// <summary>
        /// Print and remove are the only buttons whose state depends on the selection.
        /// </summary>
        private void UpdateUI_BySelectedElement_UIThread()
        {
            Update_ButtonPrint_UIThread();
            Update_ButtonRemoveJob_UIThread();
        }
        #endregion

        #region "Button : RemoveJob"
        void Update_ButtonRemoveJob_UIThread() 
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                _Update_ButtonRemoveJob();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        void _Update_ButtonRemoveJob()
        {
            bool isEnable = false;
            // Remove is enabled only when a job is selected and its JobPrintingType is Idle. A job
            // that is queued or printing cannot be removed from the toolbar.
            if(null != SelectedPreviewElement_Single && JobPrintingType.Idle == SelectedPreviewElement_Single.JobPrintingType)
            {
                isEnable = true;
            }

            this.Button_RemoveJob.Enabled = isEnable;
        }
        #endregion

        #region "Button : Print"
        void Update_ButtonPrint_UIThread()
        {
            MethodInvoker d = new MethodInvoker(() =>
            {
                _Update_ButtonPrint();

                return;
            }
            );

            StaticHelper.BeginInvoke_Custom(MainFormParam.MainForm, d);
        }

        /// <summary>
        /// All three conditions must hold. Example: status Printing_Pause, selected job Idle and
        /// queue thread Stop give enabled, so another job can be queued during a pause. The same
        /// case with the thread at Start gives disabled.
        /// </summary>
        void _Update_ButtonPrint()
        {
            bool isPrinterStatusAllow = false;
            if(EPrinterStatus.Ready == this.PrinterStatusType || 
                EPrinterStatus.Printing_Pause == this.PrinterStatusType ||
                EPrinterStatus.Printing == this.PrinterStatusType)
            {
                isPrinterStatusAllow = true;
            }

            bool isSelectedStatusAllow = false;
            if(null != SelectedPreviewElement_Single && JobPrintingType.Idle == SelectedPreviewElement_Single.JobPrintingType)
            {
                isSelectedStatusAllow = true;
            }

            bool isPrintThreadAllow = false;
            // Stop, the starting value, counts as not running.
            if(PrintQueueThreadStatus != CustomThreadStatus.Start)
            {
                isPrintThreadAllow = true;
            }

            this.Button_PrintJob.Enabled = (isPrinterStatusAllow && isSelectedStatusAllow && isPrintThreadAllow);
        }
        #endregion

        /// <summary>
        /// Starts as Null, for which no handler enables anything. Until the first status arrives,
        /// print stays disabled and pause/resume is disabled whenever it is refreshed.
        /// </summary>
        private EPrinterStatus _printerStatusType = EPrinterStatus.Null;
        public EPrinterStatus PrinterStatusType
        {
            get
            {
                return _printerStatusType;
            }

            set
            {
                _printerStatusType = value;
            }
        }

        private CustomThreadStatus _printQueueThreadStatus = CustomThreadStatus.Stop;
        public CustomThreadStatus PrintQueueThreadStatus 
        {
            get
            {
                return _printQueueThreadStatus;
            }

            // Assigning the same value does nothing. Only a change queues a print-button refresh.
            set
            {
                if(_printQueueThreadStatus != value)
                {
                    _printQueueThreadStatus = value;
                    Update_ButtonPrint_UIThread();
                }
            }
        }

        #region "Create ToolbarButton"
        CustomToolbarButtonParam CustomToolbarButtonParam_Create()
        {
            // Returns a new param on every call, so each button owns its own settings object. The
            // values match those the menu button spells out inline.
            return new CustomToolbarButtonParam()
            {
                ImageHeight = 66,
                Font = GlobalOption.Instance.Font,
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                TextImageRelation = TextImageRelation.ImageAboveText,
                DisableImageWhenDisableButton = true,
            };
        }
        #endregion

        #region "Button : PrintJob"
        private CustomToolbarButton _button_PrintJob;
        public CustomToolbarButton Button_PrintJob
        {
            get
            {
                if (null == _button_PrintJob)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_PrintJob.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
                    _button_PrintJob = new CustomToolbarButton(param);
                    _button_PrintJob.Click += _buttonPrint_Click;
                    _button_PrintJob.Tag = EPrinterStatus.Printing;
                }

                return _button_PrintJob;
            }
        }

        void _buttonPrint_Click(object sender, EventArgs e)
        {
            PrintJob();
        }

        /// <summary>
        /// Requires a selected job and shows a fixed English message otherwise. When the
        /// measure-height-before-print option is set, a modal MeasureHeightForm must close with OK
        /// or nothing is queued; the using block disposes the form either way. Only
        /// CustomApplicationException from PrintJob_Tail is caught and shown; any other exception
        /// goes on to the caller.
        /// </summary>
        public void PrintJob()
        {
            if(null== SelectedPreviewElement_Single)
            {
                MessageBox.Show(MainFormParam.MainForm,@"Please select one job at first.", @"Tip");
                return;
            }

            if(true == GlobalConfigDLL.DPOption_PrinterCommonInfo_Get().measureHeight_BeforePrint)
            {
                using (MeasureHeightForm mhf = new MeasureHeightForm(true))
                {
                    DialogResult mhfDr = mhf.ShowDialog(MainFormParam.MainForm);
                    if(DialogResult.OK != mhfDr)
                    {
                        return;
                    }
                }
            }

            try
            {
                PrintQueueManager.Instance.PrintJob_Tail(SelectedPreviewElement_Single);
            }
            catch(CustomApplicationException excep)
            {
                MessageBox.Show(MainFormParam.MainForm,excep.Message, @"Tip");
            }
        }
        #endregion
        #region "Button : Menu"
        private CustomToolbarButton _button_Menu;
        public CustomToolbarButton Button_Menu
        {
            get
            {
                if (null == _button_Menu)
                {
                    CustomToolbarButtonParam param = new CustomToolbarButtonParam()
                       {
                           ImageHeight = 66,
                           Font = GlobalOption.Instance.Font,
                           DisplayStyle = ToolStripItemDisplayStyle.Image,
                           TextImageRelation = TextImageRelation.ImageAboveText,
                           DisableImageWhenDisableButton = true,
                           ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_Menu.png"),
                           Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Menu)) 
                       };
                    _button_Menu = new CustomToolbarButton(param);
                    _button_Menu.Click += _button_Menu_Click;
                }

                return _button_Menu;
            }
        }

        /// <summary>
        /// In emergency this shows the busy message and opens nothing. Otherwise it builds a new
        /// ContextMenuStrip on every click with file, tool, option, maintain and help menus. The
        /// strip opens above-right at the pointer, converted from screen to button coordinates.
        /// </summary>
        void _button_Menu_Click(object sender, EventArgs e)
        {
            if(true == GlobalConfigDLL.IsEmergency)
            {
                string strMsg = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_PrinterIsBusy);
                MessageBox.Show(MainFormParam.MainForm,strMsg, @"Tip");
                return;
            }

            ContextMenuStrip contextMenuStrip_Main = new ContextMenuStrip();
            contextMenuStrip_Main.Items.Add(new Menu_File().MenuFile);
            contextMenuStrip_Main.Items.Add(new Menu_Tool().MenuTools);
            contextMenuStrip_Main.Items.Add(new Menu_Option().MenuOption);
            contextMenuStrip_Main.Items.Add(new Menu_Maintain().MenuMaintain);
            contextMenuStrip_Main.Items.Add(new Menu_Help().MenuHelp);

            Point pt = System.Windows.Forms.Control.MousePosition;
            pt = Button_Menu.PointToClient(pt);
            contextMenuStrip_Main.Show(this.Button_Menu, pt, System.Windows.Forms.ToolStripDropDownDirection.AboveRight);
        }

        #endregion
        #region "Button : Clean"
        private CustomToolbarButton _button_Clean;
        public CustomToolbarButton Button_Clean
        {
            get
            {
                if (null == _button_Clean)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_Clean.png");
                    param.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean);
                    _button_Clean = new CustomToolbarButton(param);
                    _button_Clean.Click += _buttonClean_Click;
                }

                return _button_Clean;
            }
        }

        /// <summary>
        /// Same emergency gate as the menu button. Each click creates a new ManualCleanProcessor
        /// and shows its context menu right-aligned at the pointer.
        /// </summary>
        void _buttonClean_Click(object sender, EventArgs e)
        {
            if(true == GlobalConfigDLL.IsEmergency)
            {
                string strMsg = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_PrinterIsBusy);
                MessageBox.Show(MainFormParam.MainForm,strMsg, @"Tip");
                return;
            }

            Point pt = System.Windows.Forms.Control.MousePosition;
            pt = Button_Clean.PointToClient(pt);
            new ManualCleanProcessor().ContextMenu.Show(this.Button_Clean, pt, LeftRightAlignment.Right);
        }
        #endregion

        #region "Button: CheckNozzle_Exception"
        private CustomToolbarButton _button_CheckNozzle;
        public CustomToolbarButton Button_CheckNozzle
        {
            get
            {
                if (null == _button_CheckNozzle)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_CheckNozzle.png");
                    param.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Check),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Nozzle) 
                    });
                    _button_CheckNozzle = new CustomToolbarButton(param);
                    _button_CheckNozzle.Click += _buttonCheckNozzle_Click;
                }

                return _button_CheckNozzle;
            }
        }

        void _buttonCheckNozzle_Click(object sender, EventArgs e)
        {
            CheckNozzle();
        }
        #endregion

        #region "Button : AddJob_Debug"
        private CustomToolbarButton _button_AddJob_Debug;
        public CustomToolbarButton Button_AddJob_Debug
        {
            get
            {
                if (null == _button_AddJob_Debug)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_AddJob.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add_Job));
                    _button_AddJob_Debug = new CustomToolbarButton(param);
                    _button_AddJob_Debug.Click += _button_AddJob_Debug_Click;
                }

                return _button_AddJob_Debug;
            }
        }

        void _button_AddJob_Debug_Click(object sender, EventArgs e)
        {
            // Adds every file at the top level of a fixed folder as a job, without a dialog. If
            // the folder is missing, Directory.GetFiles throws before anything is added.
            string[] allFileFullPath = System.IO.Directory.GetFiles(@"I:\Job\JobFile_Debug", "*", System.IO.SearchOption.TopDirectoryOnly);
            var allFiles = new List<string>();
            allFiles.AddRange(allFileFullPath);

            JobFileFullPath_2_JobListControl(allFiles);
        }
        #endregion

        #region "Button : AddJob"
        private CustomToolbarButton _button_AddJob;
        public CustomToolbarButton Button_AddJob
        {
            get
            {
                if (null == _button_AddJob)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_AddJob.png");
                    param.Text = (FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add_Job));
                    _button_AddJob = new CustomToolbarButton(param);
                    _button_AddJob.Click += _buttonAddJob_Click;
                }

                return _button_AddJob;
            }
        }

        void _buttonAddJob_Click(object sender, EventArgs e)
        {
            AddJob();
        }

        /// <summary>
        /// A cancelled dialog yields an empty list, which still flows through
        /// JobFileFullPath_2_JobListControl.
        /// </summary>
        public void AddJob()
        {
            var allFiles = GetJobFile_ByOpenDialog();
            JobFileFullPath_2_JobListControl(allFiles);
        }

        /// <summary>
        /// Converts the paths to elements, adds each to JobElementListManager, then saves the whole
        /// list once. With an empty list nothing is added but the save still runs. On a
        /// CustomApplicationException the message is shown, elements added before it stay in the
        /// list, and the save is skipped.
        /// </summary>
        void JobFileFullPath_2_JobListControl(List<string> allFiles)
        {
            try
            {
                var allPrintJobElement = GetJobElementList_ManualByDialog(allFiles);
                foreach(var printJobElement in allPrintJobElement)
                {
                    JobElementListManager.Instance.AddJobElement(printJobElement);
                }

                JobElementListManager.Instance.SaveAllElement_ToConfigFile();
            }
            catch(CustomApplicationException excep)
            {
                MessageBox.Show(MainFormParam.MainForm, excep.Message, @"Tip");
            }
        }

        string JobDefaultDirectory_Get()
        {
            // Falls back to the startup folder whenever the remembered directory does not exist;
            // Directory.Exists is false for a null or empty path too.
            string addJobDirectory = GlobalConfig_Variable_Serialize.Instance_Create().AddJobDirectory;
            if(false == System.IO.Directory.Exists(addJobDirectory))
            {
                addJobDirectory = Application.StartupPath;
            }

            return addJobDirectory;
        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method and the next are compiled only in DEBUG
        /// builds.
        /// </summary>
        [Conditional("DEBUG")]
        void AddJobDialog_ClearFilter(OpenFileDialog ofd)
        {
            ofd.Filter = @"All Files(*.*)|*.*";
        }

        [Conditional("DEBUG")]
        void AddJobDialog_SetInitDir(OpenFileDialog ofd)
        {
            ofd.InitialDirectory = Application.StartupPath;
        }

        #region "files open dialog"
        /// <summary>
        /// Returns a one-element list for a fixed file, or an empty list plus a message when that
        /// file does not exist. GetJobFile_ByOpenDialog uses the release dialog instead.
        /// </summary>
        public List<string> OpenFileDialog_Debug()
        {
            var files = new List<string>();

            string fullPath = @"i:\test.prn";
            if(false == System.IO.File.Exists(fullPath))
            {
                MessageBox.Show(MainFormParam.MainForm, @"File not exist : " + fullPath, @"tip");
                return files;
            }
             
            files.Add(fullPath);


            return files;
        }

        public List<string> OpenFileDialog_Release()
        {
            List<string> files = new List<string>();

            using (var ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = JobDefaultDirectory_Get();
                ofd.RestoreDirectory = true;
                ofd.Multiselect = true;

                // Four filter entries. The first, covering both .prn and .prt, is the one shown
                // because FilterIndex is left at its default.
                ofd.Filter = "Support Files(*.prt,*.prn)|*.prn;*.prt|Prt Files(*.prt)|*.prt|Prn Files(*.prn)|*.prn|All Files(*.*)|*.*";
                if(DialogResult.OK == ofd.ShowDialog(MainFormParam.MainForm))
                {
                    foreach(var fileName in ofd.FileNames)
                    {
                        files.Add(fileName);
                    }

                    // The folder is remembered only on OK. FileName is the first selected file, so
                    // its directory becomes the next InitialDirectory through
                    // JobDefaultDirectory_Get.
                    GlobalConfig_Variable_Serialize.Instance_Create().AddJobDirectory = new System.IO.FileInfo(ofd.FileName).DirectoryName;
                }
            }

            return files;
        }
        #endregion

        public List<string> GetJobFile_ByOpenDialog()
        {
            return OpenFileDialog_Release();
        }

        /// <summary>
        /// Registers each path with UpperConfigDLL.JobInformation_Add and wraps the returned handle
        /// in a PrintJobElement. A zero handle drops that file without any message. Example: three
        /// paths with the second rejected yield two elements, in the original order. No dialog is
        /// shown here.
        /// </summary>
        public List<PrintJobElement> GetJobElementList_ManualByDialog(List<string> allFiles)
        {
            var printJobElement = new List<PrintJobElement>();

            foreach(var reference in allFiles)
            {
                var seqId = UpperConfigDLL.JobInformation_Add(reference, false);
                if(seqId == IntPtr.Zero)
                {
                    continue;
                }

                var fileInfo = new PrintJobElement(seqId);
                printJobElement.Add(fileInfo);
            }

            return printJobElement;
        }
        #endregion

        #region "Button: HeadProtect"
        private CustomToolbarButton _button_HeadProtect;
        public CustomToolbarButton Button_HeadProtect
        {
            get
            {
                if (null == _button_HeadProtect)
                {
                    CustomToolbarButtonParam param = CustomToolbarButtonParam_Create();
                    param.ImageFileFullPath = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Image\Toolbar_HeadProtect.png");
                    param.Text = (LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Protect) 
                    }));
                    _button_HeadProtect = new CustomToolbarButton(param);
                    _button_HeadProtect.Click += _button_HeadProtect_Click;
                }

                return _button_HeadProtect;
            }
        }

        /// <summary>
        /// Same emergency gate as the menu and clean buttons. Otherwise a new Menu_HeadProtect is
        /// created on each click and its context menu is shown at the pointer.
        /// </summary>
        void _button_HeadProtect_Click(object sender, EventArgs e)
        {
            if(true == GlobalConfigDLL.IsEmergency)
            {
                string strMsg = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_PrinterIsBusy);
                MessageBox.Show(MainFormParam.MainForm,strMsg, @"Tip");
                return;
            }

            Point pt = System.Windows.Forms.Control.MousePosition;
            pt = this.Button_Clean.PointToClient(pt);
            new Menu_HeadProtect().ContextMenu.Show(this.Button_Clean, pt, LeftRightAlignment.Right);
        }
     
        #endregion
    }
}
