/*
 * Declares a public class whose only content is a static logger named after the class and created
 * on first use.
 */
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class CmdProcessor
    {
		#region [....Log....]
		private static ILog _log;
		private static ILog log
		{
			get
			{
				if (_log == null)
				{
					_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
				}
				return _log;
			}
		}
		#endregion [....Log....]
    }
}
