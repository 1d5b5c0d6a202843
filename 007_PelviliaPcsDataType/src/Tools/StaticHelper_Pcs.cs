/*
 * Turns printer-related enum values into display text and colours for the user interface, and
 * offers a few UI helpers. Most text comes from FirstConfigDLL.LocalString_StringResource_Get_W by
 * string-resource id, and LanguageResource.StringConnect joins several of these into one phrase.
 * Some branches return fixed literals instead, and a few return null, an empty string or "Error"
 * for values they do not list. The logger and the button image are static, created on first read
 * and then reused. The message-box helpers build a delegate and pass it with the target control to
 * StaticHelper.BeginInvoke_Custom, and the measure-height file path is rebuilt from the head board
 * type and printer subtype on every read.
 */
using log4net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Param;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class StaticHelper_Pcs
    {
        /// <summary>
        /// Backing field for the log property; it stays null until the first log call.
        /// </summary>
        private static log4net.ILog _log = null;
        private static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod here is the property getter, so DeclaringType is this class
                    // and the logger is named after its full type name. Because of the null check,
                    // the logger is created on first use and every later call reuses it.
                    _log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return StaticHelper_Pcs._log;
            }
        }

        /// <summary>
        /// Cache for the button image, loaded on first read of Button_Background.
        /// </summary>
        private static System.Drawing.Image _button_Background = null;
        public static System.Drawing.Image Button_Background
        {
            get
            {
                // The null check repeats on every read, so if LoadImage ever returns null the load
                // is tried again on the next read. A loaded image is shared by all callers.
                if (_button_Background == null)
                {
                    // The path is relative, so it is resolved by StaticHelper.LoadImage and not
                    // here.
                    _button_Background = StaticHelper.LoadImage(@"AssemblyData\Image\Button_Background.png");
                }
                return _button_Background;
            }
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls are removed wherever the caller is compiled
        /// without the DEBUG symbol, and the argument is not evaluated there either.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugMessageBox(string msg)
        {
            // The box is owned by MainFormParam.MainForm, so it opens over the main window.
            MessageBox.Show(MainFormParam.MainForm, msg);
        }

        public static string Enum2Chn_UpdateFWMsgIdType(EUpdateFWMsgIdType id)
        {
            // The enum name is the fallback, so any value without a case below comes back as its
            // identifier text.
            string idStr = id.ToString();
            switch (id)
            {
                case EUpdateFWMsgIdType.Start:
                    idStr = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Start);//开始
                    break;
                case EUpdateFWMsgIdType.Abort:
                    idStr = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Abort);//中止
                    break;
                case EUpdateFWMsgIdType.Success:
                    idStr = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Success);//成功
                    break;
                case EUpdateFWMsgIdType.CommunicateFailure:
                    // A communication failure has no single resource, so the Communicate and
                    // Failure texts are joined by StringConnect into one phrase.
                    idStr = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Communicate), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure) });//通信出现异常
                    break;
            }
            return idStr;
        }

        /// <summary>
        /// 对feathermode的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_FeatherMode(EFeatherMode mode)
        {
            // Starts as an empty string, so values other than None and Nozzle give "" and not the
            // enum name.
            string strmode = string.Empty;
            switch (mode)
            {
                case EFeatherMode.None:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None);//无
                    break;
                case EFeatherMode.Nozzle:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Nozzle);//喷头
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对lEAxis的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_EAxisPosition(EAxisPosition mode)
        {
            // Values outside the five cases give an empty string.
            string strmode = string.Empty;
            switch (mode)
            {
                case EAxisPosition.None:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None);
                    break;
                case EAxisPosition.Space:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space);
                    break;
                case EAxisPosition.Space_Without_Backward:
                    // Builds the None and Backward pair for the text inside the parentheses.
                    List<string> list1 = new List<string>();
                    list1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None));
                    list1.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Backward));
                    // The result is the Space text followed by the joined pair in parentheses, so
                    // the label reads as Space(None Backward) in the current language, with
                    // separators set by StringConnect.
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space) + "(" + LanguageResource.StringConnect(list1) + ")";
                    break;
                case EAxisPosition.Origin:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin);
                    break;
                case EAxisPosition.PrintStartPosition_Y:
                    // Three resource words are joined into one phrase and the literal "(Y)" is
                    // appended to name the axis.
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Start), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position) }) + "(Y)";
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对自定义色彩操作的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_ECustomColorOperation(ECustomColorOperation mode)
        {
            // Starts as null, so a language other than English or Chinese_Simplified returns null.
            // Callers that display the result should allow for that.
            string strmode = null;
            // Picks the per-language helper from the current language type, because the And, Not
            // and Or labels below are fixed literals in each language and not string resources.
            switch (FirstConfigDLL.LanguageType_Get())
            {
                case ELanguageType.English:
                    strmode = Enum2String_ECustomColorOperation_English(mode);
                    break;
                case ELanguageType.Chinese_Simplified:
                    strmode = Enum2String_ECustomColorOperation_ChineseSimplified(mode);
                    break;
            }
            return strmode;
        }

        private static string Enum2String_ECustomColorOperation_ChineseSimplified(ECustomColorOperation mode)
        {
            // Falls back to the enum name for any value not listed below.
            string strmode = mode.ToString();
            switch (mode)
            {
                case ECustomColorOperation.FF:
                    // Only FF uses a string resource. The other three cases return fixed Chinese
                    // text.
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.All);//全部
                    break;
                case ECustomColorOperation.And:
                    strmode = "交集";
                    break;
                case ECustomColorOperation.Not:
                    strmode = "取反";
                    break;
                case ECustomColorOperation.Or:
                    strmode = "并集";
                    break;
            }
            return strmode;
        }

        private static string Enum2String_ECustomColorOperation_English(ECustomColorOperation mode)
        {
            // Falls back to the enum name for any value not listed below.
            string strmode = mode.ToString();
            switch (mode)
            {
                case ECustomColorOperation.FF:
                    // Only FF goes through the string resource. The other three cases return fixed
                    // English words.
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.All);
                    break;
                case ECustomColorOperation.And:
                    strmode = "Intersection";
                    break;
                case ECustomColorOperation.Not:
                    strmode = "Negation";
                    break;
                case ECustomColorOperation.Or:
                    strmode = "Union";
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对羽化类型的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_FEATHERTYPE(EFeatherNozzleType type)
        {
            // Unlisted types are shown by their enum name.
            string strmode = type.ToString();
            switch (type)
            {
                case EFeatherNozzleType.Ripple:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ripple);
                    break;
                case EFeatherNozzleType.Sawtooth:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sawtooth);
                    break;
                case EFeatherNozzleType.Smooth_2:
                    // Smooth_2 gets the Smooth text plus the literal "_2". Smooth_3 below returns
                    // the plain Smooth text with no suffix.
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Smooth) + "_2";
                    break;
                case EFeatherNozzleType.Smooth_3:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Smooth);
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对pwcoperationtype的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_PWCOperationType(EPWCOperationType type)
        {
            // Unlisted operation types are shown by their enum name.
            string strmode = type.ToString();
            switch (type)
            {
                case EPWCOperationType.Wait:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Wait);
                    break;
                case EPWCOperationType.Spit:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit);
                    break;
                case EPWCOperationType.Spit_Simple:
                    // The simple variant is told apart from plain Spit by adding the Simple text
                    // in parentheses after the Spit text.
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit) + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Simple) + ")";
                    break;
                case EPWCOperationType.AbsorbInkOfHead:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Absorb_Ink_Of_Head);
                    break;
                case EPWCOperationType.AbsorbInkOfTray:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Absorb_Ink_Of_Tray);
                    break;
                case EPWCOperationType.WipeInk:
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Wipe), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink) });
                    break;
                case EPWCOperationType.PurgeInk:
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Purge), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink) });
                    break;
                case EPWCOperationType.X_GoHome:
                    // For the X, Y and Z axes the axis letter is a literal first word and only the
                    // action word (GotoOrigin or Move) is localized.
                    strmode = LanguageResource.StringConnect(new List<string>() { "X", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin) });
                    break;
                case EPWCOperationType.X_Move:
                    strmode = LanguageResource.StringConnect(new List<string>() { "X", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move) }) ;
                    break;
                case EPWCOperationType.Y_GoHome:
                    strmode = LanguageResource.StringConnect(new List<string>() { "Y", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin) });
                    break;
                case EPWCOperationType.Y_Move:
                    strmode = LanguageResource.StringConnect(new List<string>() { "Y", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move) });
                    break;
                case EPWCOperationType.Z_GoHome:
                    strmode = LanguageResource.StringConnect(new List<string>() { "Z", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin) });
                    break;
                case EPWCOperationType.Z_Move:
                    strmode = LanguageResource.StringConnect(new List<string>() { "Z", FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move) });
                    break;
                case EPWCOperationType.M5_GoHome:
                    // The M5 cases use the Wiper_Blade text in place of an axis letter, followed
                    // by GotoOrigin or Move.
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Wiper_Blade), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.GotoOrigin) });
                    break;
                case EPWCOperationType.M5_Move:
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Wiper_Blade), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move) });
                    break;
                case EPWCOperationType.MotorContinueMove:
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Motor), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move) });
                    break;
                case EPWCOperationType.DeviceDrive:
                    // DeviceDrive is shown as three joined words: Normal, Device and Drive.
                    strmode = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Normal), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Device), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Drive) });
                    break;
             }
            return strmode;
        }

        /// <summary>
        /// 对PWCConfigCleanType的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_PWCConfigCleanType(EPWCConfigCleanType type)
        {
            // Any value other than Manual or Auto is shown by its enum name.
            string strmode = type.ToString();
            switch (type)
            {
                case EPWCConfigCleanType.Manual:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Manual);//手动
                    break;
                case EPWCConfigCleanType.Auto:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Auto);//自动
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对EWaveformMode的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_EWaveformMode(EWaveformMode type)
        {
            // Unlisted modes fall back to the enum name, including its leading underscore.
            string strmode = type.ToString();
            switch (type)
            {
                case EWaveformMode._None:
                    // The cases strip the underscore and any leading zero, so _None gives "None",
                    // _01 gives "1" and _14 gives "14". These are fixed text, not localized.
                    strmode = "None";
                    break;
                case EWaveformMode._01:
                    strmode = "1";
                    break;
                case EWaveformMode._02:
                    strmode = "2";
                    break;
                case EWaveformMode._03:
                    strmode = "3";
                    break;
                case EWaveformMode._04:
                    strmode = "4";
                    break;
                case EWaveformMode._05:
                    strmode = "5";
                    break;
                case EWaveformMode._06:
                    strmode = "6";
                    break;
                case EWaveformMode._07:
                    strmode = "7";
                    break;
                case EWaveformMode._08:
                    strmode = "8";
                    break;
                case EWaveformMode._09:
                    strmode = "9";
                    break;
                case EWaveformMode._10:
                    strmode = "10";
                    break;
                case EWaveformMode._11:
                    strmode = "11";
                    break;
                case EWaveformMode._12:
                    strmode = "12";
                    break;
                case EWaveformMode._13:
                    strmode = "13";
                    break;
                case EWaveformMode._14:
                    strmode = "14";
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对EDotSizeMode的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_DotSizeMode(EDotSizeMode type)
        {
            // Unlisted sizes fall back to the enum name.
            string strmode = type.ToString();
            switch (type)
            {
                case EDotSizeMode._1_Small:
                    // Sizes map to their number alone, so _1_Small gives "1" and _3_Big gives "3".
                    // The size word is left out here and is shown by Enum2String_DotSizeMode_Dot.
                    strmode = "1";
                    break;
                case EDotSizeMode._2_Middle:
                    strmode = "2";
                    break;
                case EDotSizeMode._3_Big:
                    strmode = "3";
                    break;
                case EDotSizeMode._4:
                    strmode = "4";
                    break;
                case EDotSizeMode._5:
                    strmode = "5";
                    break;
                case EDotSizeMode._6:
                    strmode = "6";
                    break;
                case EDotSizeMode._7:
                    strmode = "7";
                    break;
                case EDotSizeMode._8:
                    strmode = "8";
                    break;
                case EDotSizeMode._9:
                    strmode = "9";
                    break;
                case EDotSizeMode._10:
                    strmode = "10";
                    break;
                case EDotSizeMode._11:
                    strmode = "11";
                    break;
                case EDotSizeMode._Extend_9:
                    // The extended sizes get an "EXT" prefix, so _Extend_9 gives "EXT9" and is not
                    // confused with plain _9, which gives "9".
                    strmode = "EXT9";
                    break;
                case EDotSizeMode._Extend_10:
                    strmode = "EXT10";
                    break;
            }
            return strmode;
        }

        /// <summary>
        /// 对EDotSizeMode的文字处理（用于界面显示）
        /// </summary>
        public static string Enum2String_DotSizeMode_Dot(EDotSizeMode type)
        {
            // Unlike Enum2String_DotSizeMode, this has localized words only for the first three
            // sizes.
            string strmode = type.ToString();
            switch (type)
            {
                case EDotSizeMode._1_Small:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Small);//小
                    break;
                case EDotSizeMode._2_Middle:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Middle);//中
                    break;
                case EDotSizeMode._3_Big:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Big);//大
                    break;
                default:
                    // Every other size, from _4 up to the extended ones, returns the literal
                    // "Error" and not the enum name.
                    strmode = "Error";
                    break;
            }
            return strmode;
        }

        public static string Enum2String_PrintSpeedMode(EPrintSpeedMode mode)
        {
            // Any speed other than Low, Middle or High is shown by its enum name.
            string strmode = mode.ToString();
            switch (mode)
            {
                case EPrintSpeedMode.Low:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low);//低
                    break;
                case EPrintSpeedMode.Middle:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Middle);//中
                    break;
                case EPrintSpeedMode.High:
                    strmode = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High);//高
                    break;
            }
            return strmode;
        }

        public static string Enum2String_ScanMode_X(EScanMode_X scanMode)
        {
            string strscanDir = string.Empty;
            switch (scanMode)
            {
                case EScanMode_X.Left2Right:
                    strscanDir = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Left_To_Right);//左向右
                    break;
                case EScanMode_X.Right2Left:
                    strscanDir = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Right_To_Left);//右向左
                    break;
                case EScanMode_X.Bidirection:
                    strscanDir = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Bidirection);//双向
                    break;
                default:
                    // Any value other than the three directions is shown as the localized None
                    // text, not the enum name.
                    strscanDir = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.None);//无
                    break;

            }
            return strscanDir;
        }
        /// <summary>
        /// Most states return fixed Chinese literals. Measure_Media, Measure_Height, Clean,
        /// HeadProtect and Simulate_Print go through the string resources, so only those follow the
        /// language setting.
        /// </summary>
        public static string PrinterStatusType_ToChinese(EPrinterStatus status)
        {
            // Starts as null, so any status without a case returns null after the error is logged.
            string statusStr = null;
            switch (status)
            {
                case EPrinterStatus.Offline:
                    statusStr = "离线";
                    break;
                case EPrinterStatus.Initializing:
                    statusStr = "初始化";
                    break;
                case EPrinterStatus.NoneHeadBoard:
                    statusStr = "无头板";
                    break;

                case EPrinterStatus.Ready:
                    statusStr = "就绪";
                    break;
                case EPrinterStatus.Error:
                    statusStr = "错误";
                    break;

                case EPrinterStatus.Moving:
                    statusStr = "移动";
                    break;
                case EPrinterStatus.Moving_X:
                    statusStr = "移动 X";
                    break;
                case EPrinterStatus.Moving_Y:
                    statusStr = "移动 Y";
                    break;
                case EPrinterStatus.Moving_Z:
                    statusStr = "移动 Z";
                    break;

                case EPrinterStatus.Printing:
                    statusStr = "打印";
                    break;
                case EPrinterStatus.Printing_Pause:
                    statusStr = "暂停";
                    break;
                case EPrinterStatus.Printing_Cancel:
                    statusStr = "取消";
                    break;

                case EPrinterStatus.Measure_PlatformWidth:
                    statusStr = "测宽度";
                    break;
                case EPrinterStatus.Measure_Media:
                    // Joins the Measure text with the Media text.
                    statusStr = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Measure), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media) });
                    break;
                case EPrinterStatus.Measure_Height:
                    statusStr = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Measure), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height) });
                    break;

                case EPrinterStatus.Clean:
                    statusStr = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean);
                    break;

                case EPrinterStatus.UpdateFirmware:
                    statusStr = "升级";
                    break;

                case EPrinterStatus.HeadProtect:
                    statusStr = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Protect) });
                    break;
                case EPrinterStatus.Simulate_Print:
                    statusStr = LanguageResource.StringConnect(new List<string>() { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Simulate), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print) });
                    break;
                default:
                    // An unlisted status is logged as an error with its value, and the method
                    // still returns null.
                    log.Error("status = " + status);
                    break;
            }
            return statusStr;
        }

        public static string HeadBoardTypeStr_Get()
        {
            // Formats the head board type as at least four uppercase hex digits, padded with
            // zeros, so 26 gives "001A". The same string names a folder in
            // FileFullPath_MeasureHeight_Style_1.
            return Command_CommonDLL.HeadBoardType_Get().ToString("X4");
        }

        /// <summary>
        /// The prompt text is built inside the delegate, so the resource lookup happens when the
        /// delegate runs, not when this method is called.
        /// </summary>
        public static void MessageBox_RestartApplication_UIThread(System.Windows.Forms.Control control)
        {
            MethodInvoker method = delegate
            {
                string text = LanguageResource.StringConnect(new List<string>()
                {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Please),FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Restart),FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Application)
                });
                // The control is passed as the owner of the box, and the caption is the fixed
                // "Tip".
                MessageBox.Show(control, text, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            // The work is handed to StaticHelper.BeginInvoke_Custom with the target control
            // instead of being shown directly, so callers do not show the box themselves.
            StaticHelper.BeginInvoke_Custom(control, method);
        }

        public static void MessageBox_RestartPrinter_UIThread(System.Windows.Forms.Control control)
        {
            MethodInvoker method = delegate
            {
                // Same shape as MessageBox_RestartApplication_UIThread; only the last word changes
                // from Application to Printer.
                string text = LanguageResource.StringConnect(new List<string>()
                {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Please),FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Restart),FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Printer)
                });
                MessageBox.Show(control, text, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            StaticHelper.BeginInvoke_Custom(control, method);
        }

        public static void MessageBox_Failure_UIThread(Control control)
        {
            MethodInvoker method = delegate
            {
                // A one-element list goes through StringConnect, so the Failure text is shown on
                // its own.
                string text = LanguageResource.StringConnect(new List<string>()
                {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure)
                });
                MessageBox.Show(control, text, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            StaticHelper.BeginInvoke_Custom(control, method);
        }

        public static void MessageBox_UIThread(Control control, string msg)
        {
            MethodInvoker method = delegate
            {
                // The caller's message is shown as given, with no resource lookup, under the fixed
                // "Tip" caption.
                MessageBox.Show(control, msg, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };
            StaticHelper.BeginInvoke_Custom(control, method);
        }

        /// <summary>
        /// colorCode to Color
        /// </summary>
        public static Color ColorCode_2_Color(EColorCode colorCode)
        {
            // Color.Empty is returned for any code without a case, after an error is logged.
            Color color = Color.Empty;
            switch (colorCode)
            {
                case EColorCode.Y:
                    color = Color.Yellow;
                    break;
                case EColorCode.M:
                    color = Color.Magenta;
                    break;
                case EColorCode.C:
                    color = Color.Cyan;
                    break;
                case EColorCode.K:
                    color = Color.Black;
                    break;

                case EColorCode.R:
                    color = Color.Red;
                    break;
                case EColorCode.G:
                    color = Color.Green;
                    break;
                case EColorCode.B:
                    color = Color.Blue;
                    break;
                case EColorCode.W:
                    color = Color.White;
                    break;
                case EColorCode.V:
                    // V is drawn as light gray.
                    color = Color.LightGray;
                    break;
                case EColorCode.Or:
                    color = Color.Orange;
                    break;
                case EColorCode.Gr:
                    color = Color.Gray;
                    break;

                case EColorCode.Ly:
                    color = Color.LightYellow;
                    break;
                case EColorCode.Lm:
                    // The light colours use the nearest named System.Drawing colours; Lm maps to
                    // LightPink and Lk to LightSlateGray.
                    color = Color.LightPink;
                    break;
                case EColorCode.Lc:
                    color = Color.LightCyan;
                    break;
                case EColorCode.Lk:
                    color = Color.LightSlateGray;
                    break;

                case EColorCode.Sp1:
                    // Sp1 to Sp4 all map to White, the same as W, so these codes cannot be told
                    // apart by colour alone.
                    color = Color.White;
                    break;
                case EColorCode.Sp2:
                    color = Color.White;
                    break;
                case EColorCode.Sp3:
                    color = Color.White;
                    break;
                case EColorCode.Sp4:
                    color = Color.White;
                    break;
                default:
                    // Logs the unlisted code, and the method then returns Color.Empty.
                    log.Error("ColorCode = " + colorCode);
                    break;
            }
            return color;
        }

        public static string FileFullPath_MeasureHeight_Style_1
        {
            get
            {
                // Rebuilt on each read from the startup folder, AssemblyData\Variable, the
                // four-digit hex head board type and the current printer subtype. For a board type
                // of 26 it gives
                // <StartupPath>\AssemblyData\Variable\001A\<subtype>\MeasureHeight_Style_1.xml.
                // The inner Combine ends in a backslash, so the board type is appended by plain
                // string concatenation.
                return System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + @"\" + GlobalConfigDLL.PrinterSubType_Current_Get(), @"MeasureHeight_Style_1.xml");
            }
        }
    }
}
