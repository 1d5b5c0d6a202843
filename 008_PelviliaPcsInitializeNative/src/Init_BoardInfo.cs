/*
 * Runs the native board information wrapper's initialization. A false result is logged as an error
 * and raised as a CustomApplicationException, so callers only see failure as an exception.
 */
using System.Reflection;
using Pelvilia.Common.Tools;
using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.InitializeNative
{
    public class Init_BoardInfo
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

        public static void Initialize()
        {
            // Initialize reports success as a bool rather than throwing, so a false result must be
            // turned into an exception here.
            if (!BoardInfoDLL.Initialize())
            {
                // 运行失败.
                string msg = "BoardInfoDLL : Initialize failure.";
                log.Error(msg);
                // Throwing after logging halts the caller's startup; nothing is retried or rolled
                // back here.
                throw new CustomApplicationException(msg);
            }
        }
    }
}
