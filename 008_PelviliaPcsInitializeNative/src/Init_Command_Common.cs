/*
 * Runs the native common command wrapper's initialization. If it returns false, the failure is
 * logged and raised as a CustomApplicationException, so the caller's startup sequence stops at
 * this point.
 */
using System.Reflection;
using Pelvilia.Common.Tools;
using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.InitializeNative
{
    public class Init_Command_Common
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
            // A true result ends the call with no other effect. Only the false branch logs or
            // throws.
            if (!Command_CommonDLL.Initialize())
            {
                // 运行失败.
                string msg = "Command_CommonDLL : Initialize failure.";
                log.Error(msg);
                // The message passed to the exception is the same text written to the log.
                throw new CustomApplicationException(msg);
            }
        }
    }
}
