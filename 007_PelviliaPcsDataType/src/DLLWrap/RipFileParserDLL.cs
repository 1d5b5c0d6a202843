/*
 * Forwards a print-file path to the native RipFileParser.dll, which parses the file and writes its
 * job information into a caller-supplied SRipJobInfo. The public wrapper adds nothing but the
 * call, so the bool result comes straight from native code.
 */
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class RipFileParserDLL
    {
        static ILog _log;
        /// <summary>
        /// Created on first access. GetCurrentMethod here is this property's getter, so the logger
        /// is named after this class.
        /// </summary>
        static ILog log
        {
            get
            {
                if (_log == null)
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                return _log;
            }
        }

        /// <summary>
        /// 解析打印文件，并获取其作业信息
        /// </summary>
        [DllImport("RipFileParser.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool RFP_JobInfo_Get_ByPath(
            [MarshalAs(UnmanagedType.LPWStr)] string fileFullPath,
            ref SRipJobInfo jobInfo);

        /// <summary>
        /// 解析打印文件，并获取其作业信息
        /// </summary>
        public static bool JobInfo_Get_ByPath(
            string fileFullPath,
            ref SRipJobInfo jobInfo)
        {
            return RFP_JobInfo_Get_ByPath(fileFullPath, ref jobInfo);
        }
    }
}
