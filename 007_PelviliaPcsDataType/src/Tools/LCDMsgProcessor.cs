/*
 * Bridges LCD controller notifications from native code into a .NET event and applies colour bar
 * changes to the ink stripe settings. On first access the singleton registers one cached delegate
 * with LCDControllerDLL and subscribes its own handler to Event_LCDRelativeDataChanged. A native
 * notification enters LCDRelativeDataChangedProc, which raises the event, and every subscriber
 * then runs synchronously. This class's own handler copies a colour bar type into the ink stripe
 * show mode. UnInitialize undoes both registrations at shutdown.
 */
using System;
using Pelvilia.Pcs.DataType;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class LCDMsgProcessor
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
        private static LCDMsgProcessor _instance = null;
        public static LCDMsgProcessor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LCDMsgProcessor();
                    // Registration happens once, right after construction, because later reads
                    // skip this branch.
                    _instance.Register();

                }
                return _instance;
            }
        }

        // 析构辅助函数，应用程序退出时调用
        public static void UnInitialize()
        {
            // Reading Instance here creates and registers the singleton if it was never used, and
            // then unregisters it.
            Instance.UnRegister();
        }

        // 组件内部注册
        void Register()
        {
            // A failed registration is only logged, and the singleton is still returned and used.
            if (!LCDControllerDLL.LCDRelativeDataChanged_Callback_Add(IntPtr.Zero, Callback_LCDDataChanged))
            {
                log.Error("callback add");
            }
            
            // 事件
            Event_LCDRelativeDataChanged += new Callback_LCDRelativeDataChanged(LCDMsgProcessor_Event_LCDRelativeDataChanged);
        }

        // 组件内部取消注册
        void UnRegister()
        {
            // 事件
            Event_LCDRelativeDataChanged -= new Callback_LCDRelativeDataChanged(LCDMsgProcessor_Event_LCDRelativeDataChanged);

            // The native removal passes the same cached delegate object that Register added.
            if (!LCDControllerDLL.LCDRelativeDataChanged_Callback_Remove(IntPtr.Zero, Callback_LCDDataChanged))
            {
                log.Error("callback remove");
            }
        }

        #region [....callback LCD数据....]
        bool LCDMsgProcessor_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, Int32 dataBufferLen)
        {
            // Only colour bar data is handled; every other type is ignored, and true is returned
            // either way.
            if (dataType == ELCDDataType.ColorBar)
            {
                ProcessColorBar(dataBuffer, dataBufferLen);
            }
            return true;
        }

        bool ProcessColorBar(IntPtr dataBuffer, Int32 dataBufferLen)
        {
            if (dataBuffer == IntPtr.Zero)
            {
                return false;
            }
            // The buffer must be exactly the marshalled size of SColorBarData; any other length is
            // rejected before copying.
            if (dataBufferLen != System.Runtime.InteropServices.Marshal.SizeOf(typeof(SColorBarData)))
            {
                return false;
            }

            SColorBarData cbd = (SColorBarData)System.Runtime.InteropServices.Marshal.PtrToStructure(dataBuffer, typeof(SColorBarData));

            // Read-modify-write: the current ink stripe parameters are fetched, so only showMode
            // changes when they are set back.
            SInkStripeParam ism = GlobalConfigDLL.InkStripeParam_Get();
            ism.showMode = cbd.type;
            GlobalConfigDLL.InkStripeParam_Set(ref ism);

            return true;
        }

        Callback_LCDRelativeDataChanged _callback_LCDDataChanged = null;
        /// <summary>
        /// Cached so that add and remove get the same delegate object, and so the singleton keeps
        /// it referenced while native code may call it.
        /// </summary>
        private Callback_LCDRelativeDataChanged Callback_LCDDataChanged
        {
            get
            {
                if (_callback_LCDDataChanged == null)
                {
                    _callback_LCDDataChanged = LCDRelativeDataChangedProc;
                }
                return _callback_LCDDataChanged;
            }
        }

        public event Callback_LCDRelativeDataChanged Event_LCDRelativeDataChanged;

        private void Invoke_Event_LCDRelativeDataChanged(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, Int32 dataBufferLen)
        {
            if (Event_LCDRelativeDataChanged != null)
            {
                Event_LCDRelativeDataChanged(customParam, dataType, dataBuffer, dataBufferLen);
            }
        }

        private bool LCDRelativeDataChangedProc(IntPtr customParam, ELCDDataType dataType, IntPtr dataBuffer, Int32 dataBufferLen)
        {
            // 触发界面事件
            Invoke_Event_LCDRelativeDataChanged(customParam, dataType, dataBuffer, dataBufferLen);

            return true;
        }
        #endregion [....callback LCD数据....]

        #endregion [....单例....]
    }
}
