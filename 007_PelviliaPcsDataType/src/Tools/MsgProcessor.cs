/*
 * Forwards general messages from CommonMessageDLL to .NET subscribers through one singleton. First
 * access creates it and registers a cached callback under the name "msg processor". Each native
 * message then reaches MessageProc, which raises Event_Message synchronously. UnInitialize removes
 * the native registration at shutdown.
 */
using System;
using Pelvilia.Pcs.DataType;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class MsgProcessor
    {
		#region [....Log....]
		private ILog _log;
		private ILog log
		{
			get
			{
				if (_log == null)
				{
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(name);
				}
				return _log;
			}
		}
		#endregion [....Log....]

        #region [....单例....]
        // 单例
        private static MsgProcessor _instance = null;
        public static MsgProcessor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MsgProcessor();
                    _instance.Register();

                }
                return _instance;
            }
        }

        // 析构辅助函数，应用程序退出时调用
        public static void UnInitialize()
        {
            // Reading Instance here registers the singleton first if it was never used.
            Instance.UnRegister();
        }

        // 组件内部注册
        void Register()
        {
            // A failed registration is only logged, and the singleton is still returned to
            // callers.
            if (!CommonMessageDLL.Callback_Add(IntPtr.Zero, Callback_Message, "msg processor"))
            {
                log.Error("callback add");
            }
        }

        // 组件内部取消注册
        void UnRegister()
        {
            if (!CommonMessageDLL.Callback_Remove(IntPtr.Zero, Callback_Message))
            {
                log.Error("callback remove");
            }
        }

        #region [....callback MSG....]
        CM_Callback _callback_Message = null;
        /// <summary>
        /// Holding the delegate in a field gives add and remove the same object and keeps it
        /// referenced while native code may call it.
        /// </summary>
        private CM_Callback Callback_Message
        {
            get
            {
                if (_callback_Message == null)
                {
                    _callback_Message = MessageProc;
                }
                return _callback_Message;
            }
        }

		public event CM_Callback Event_Message;

		private void Invoke_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
		{
			if (Event_Message != null)
			{
				Event_Message(customParam, messageId, messageBuffer, messageBufferLen);
			}
		}

		private bool MessageProc(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
		{
            // Exceptions from subscribers are logged here instead of returning into the native
            // caller. As with any multicast delegate, one throwing handler stops the handlers
            // after it.
            try
            {
                // 触发界面事件
                Invoke_Event_Message(customParam, messageId, messageBuffer, messageBufferLen);
			}
            catch (Exception ex)
            {
                log.Error(ex);
            }

			// Always reports the message as handled, even when a handler threw.
			return true;
		}
        #endregion [....callback MSG....]

        #endregion [....单例....]
    }
}
