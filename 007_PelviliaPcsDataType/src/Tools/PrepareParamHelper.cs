/*
 * Pushes single calibration settings into the configuration held behind GlobalConfigDLL. Each
 * pattern setter reads the whole SCaliPatternConfig, changes one field and writes the struct back.
 * A failed read or write throws CustomApplicationException. PrepareParam_Bidirection switches the
 * horizontal calibration sub-type to bidirection, and PrpareParam_Job hands a job's information
 * pointer to DPDataDefinitionDLL. The settings live behind the DLL calls, so setters called one
 * after another add up their changes.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class PrepareParamHelper
    {
        #region properties

        /// <summary>
        /// Cached logger; it stays null until the log getter is first read.
        /// </summary>
        private static log4net.ILog _log = null;
        /// <summary>
        /// log
        /// </summary>
        private static log4net.ILog log
        {
            get
            {
                // 缓式装载
                if (_log == null)
                {
                    // GetCurrentMethod is the getter here, so the logger is named after
                    // PrepareParamHelper's full type name; without a lock, two first reads may
                    // both assign it.
                    _log = log4net.LogManager.GetLogger(
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion properties
        #region public methods

        #region BidirCali

        public static void BitsPerPixel_2_CaliPatternConfig(int bitsPerPixel)
        {
            // Get fills every field first because Set writes back the whole struct; skipping Get
            // would send the defaults of a new instance for all fields but the one changed.
            SCaliPatternConfig data = new SCaliPatternConfig();
            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }

            data.bitsPerPixel = bitsPerPixel;

            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(..) failure.");
            }
        }

        public static void JobSpeed_2_CaliPatternConfig()
        {
            SCaliPatternConfig data = new SCaliPatternConfig();
            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }

            // Uses the speed the DLL reports as selected for the job; XSpeed_2_CaliPatternConfig
            // writes the same speed field, so whichever runs last wins.
            data.speed = GlobalConfigDLL.SpeedValue_Selected_Job();

            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(..) failure.");
            }
        }

        public static void XSpeed_2_CaliPatternConfig(int speed_x)
        {
            SCaliPatternConfig data = new SCaliPatternConfig();
            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }

            data.speed = speed_x;

            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(..) failure.");
            }
        }

        public static void XResolution_2_CaliPatternConfig(int xResolution)
        {
            SCaliPatternConfig data = new SCaliPatternConfig();
            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }

            data.xResolution = xResolution;

            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(ref data))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(..) failure.");
            }
        }

        public static void PrepareParam_Bidirection()
        {
            SCaliParam_Horizontal data = new SCaliParam_Horizontal();

            // Same read-modify-write as the pattern setters, so only the sub-type changes; the
            // bool results of these two calls are not checked, so a failure here does not throw.
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref data);

            // 类型设置为双向标定
            data.type = ECaliHorizonSubType.Bidirection;

            GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref data);

            SCaliPatternConfig spcData = new SCaliPatternConfig();
            // Throws CustomApplicationException if the pattern config cannot be read.
            if (!GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(ref spcData))
            {
                throw new CustomApplicationException(
                    "GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }
        }

        public static void PrpareParam_Job(PrintJobElement jobElement)
        {
            // Passes the job's pointer straight through; a null jobElement raises
            // NullReferenceException before the DLL is called.
            DPDataDefinitionDLL.PrintParam_JobInformation_Set(jobElement.JobInformation_Ptr);
        }

        #endregion BidirCali

        #endregion public methods
        #region private methods



        #endregion private methods
    }
}
