/*
 * Initializes the DLLParentDLL wrapper in two ordered phases. The first phase runs before the head
 * board type is decided, and the second runs after it. Each phase returns a bool, and a false
 * result is logged and raised as a CustomApplicationException. A failed first phase therefore
 * prevents the second from running.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.InitializeNative
{
    public class Init_NativeALL
    {
        // logger.
        static ILog _log;
        static ILog log
        {
            get
            {
                if (_log == null) { _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString()); }
                return _log;
            }
        }

        /// <summary>
        /// DLL开始前主头类型决定的信息的初始化
        /// </summary>
        public static void Initialize()
        {
            // The second phase is reached only when this call succeeds, because the throw below
            // leaves the method.
            if (!DLLParentDLL.Initialize_BeforeHeadBoardType())
            {
                // 运行失败.
                string msg = "DLLParentDLL: Initialize_BeforeHeadBoardType failure.";
                log.Error(msg);
                throw new CustomApplicationException(msg);
            }

            // DLL开始后主头类型决定的信息的初始化
            if (!DLLParentDLL.Initialize_AfterHeadBoardType())
            {
                // 运行失败.
                string msg = "DLLParentDLL: Initialize_AfterHeadBoardType failure.";
                log.Error(msg);
                // If this throws, the first phase has already completed, and nothing here undoes
                // it.
                throw new CustomApplicationException(msg);
            }
        }
    }
}
