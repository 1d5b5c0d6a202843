/*
 * Declares only a lazily created log4net logger named after this class and no other members.
 */
using log4net;
using System.Reflection;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.InitializeNative
{
    public class Init_AutoAdjustParam
    {
        // logger.
        static ILog _log;
        static ILog log
        {
            get
            {
                // The logger is created on first read; inside the getter, GetCurrentMethod's
                // DeclaringType is this class.
                if (_log == null) { _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString()); }
                return _log;
            }
        }
    }
}
