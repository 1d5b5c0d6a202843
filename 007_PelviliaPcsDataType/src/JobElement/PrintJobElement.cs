/*
 * Wraps a native job-information handle and exposes the job's settings as properties. Almost every
 * read and write goes straight through an UpperConfigDLL call with that handle. Only the job
 * source, the cached file path, the image height and the selection state live in managed fields. A
 * handle passed in must be non-zero. The parameterless constructor leaves it at IntPtr.Zero, and
 * because the setter is private such an instance keeps a zero handle. The pass number, X scan mode
 * and printed-flag setters save the whole element list after the native write. Title, Status and
 * area are derived from these properties.
 */
#region Using Derictives
using Pelvilia.Common.Tools;
using System;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.IO;
#endregion Using Derictives
namespace Pelvilia.Pcs.DataType.JobElement
{
    public class PrintJobElement : JobPatternElementBase
    {
        #region Construct & Private Fields & Properties
        private log4net.ILog _log;
        /// <summary>
        /// The logger is created on first use. Because this getter is declared in this class,
        /// DeclaringType gives this class's full name as the logger name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PrintJobElement()
        {
            // Both constructors set the print type to Job_Scanning.
            this.PrintType = DLLWrap.EPrintType.Job_Scanning;
        }
        public PrintJobElement(IntPtr jobInformation_Ptr)
        {
            // A zero handle is rejected before it is stored, because every native accessor below
            // uses it.
            if (jobInformation_Ptr == IntPtr.Zero)
            {
                throw new CustomApplicationException("jobInformation_Ptr == IntPtr.Zero");
            }
            this.JobInformation_Ptr = jobInformation_Ptr;
            this.PrintType = DLLWrap.EPrintType.Job_Scanning;
        }

        private IntPtr _jobInformation_Ptr = IntPtr.Zero;
        public IntPtr JobInformation_Ptr
        {
            get
            {
                return _jobInformation_Ptr;
            }
            // The setter is private, so the handle is fixed once the object is constructed.
            private set
            {
                _jobInformation_Ptr = value;
            }
        }
        #endregion Construct & Private Fields & Properties

        #region Public Properties
        public string SelectedPrintWayKey
        {
            get
            {
                // Nothing is cached, so each read returns what the native job currently holds.
                return UpperConfigDLL.JobInformation_SelectPrintWayKey_Get(this.JobInformation_Ptr);
            }
            set
            {
                UpperConfigDLL.JobInformation_SelectPrintWayKey_Set(this.JobInformation_Ptr, value);
            }
        }

        public int ColorGroupCount
        {
            get
            {
                return UpperConfigDLL.JobInformation_ColorGroupCount_Get(this.JobInformation_Ptr);
            }
        }
        /// <summary>
        /// Together with ColorGroupCount, this lets callers walk the colour groups by position and
        /// get the keys that the mirror and custom-colour methods take.
        /// </summary>
        public string ColorGroupKey(int index)
        {
            return UpperConfigDLL.JobInformation_ColorGroupKey_Get(this.JobInformation_Ptr, index);
        }

        public bool IsMirror_X_Get(string colorGroupKey)
        {
            return UpperConfigDLL.JobInformation_IsMirror_X_Get(this.JobInformation_Ptr, colorGroupKey);
        }
        public bool IsMirror_X_Set(string colorGroupKey, bool isMirror_X)
        {
            // The bool from the native setter is returned unchanged.
            return UpperConfigDLL.JobInformation_IsMirror_X_Set(this.JobInformation_Ptr, colorGroupKey, isMirror_X);
        }
        public bool IsMirror_Y_Get(string colorGroupKey)
        {
            return UpperConfigDLL.JobInformation_IsMirror_Y_Get(this.JobInformation_Ptr, colorGroupKey);
        }
        public bool IsMirror_Y_Set(string colorGroupKey, bool isMirror_Y)
        {
            return UpperConfigDLL.JobInformation_IsMirror_Y_Set(this.JobInformation_Ptr, colorGroupKey, isMirror_Y);
        }

        public CustomColorRipInfo CustomColorRipInfo_Get(string colorGroupKey, EColorCode ripColorInfo)
        {
            // Five separate native reads are keyed by the same group and colour code. The code is
            // stored as OrigionColorRipInfo so that CustomColorRipInfo_Set can write back to the
            // same slot.
            CustomColorRipInfo result = new CustomColorRipInfo()
            {
                OrigionColorRipInfo = ripColorInfo,
                CustomColorOperation = UpperConfigDLL.JobInformation_CustomColorParam_Operation_Get(this.JobInformation_Ptr, colorGroupKey, ripColorInfo),
                CustomColor_DotSizeMode = UpperConfigDLL.JobInformation_CustomColorParam_DotSizeMode_Get(this.JobInformation_Ptr, colorGroupKey, ripColorInfo),
                ColorInfoArray = UpperConfigDLL.JobInformation_CustomColorParam_RipColorInfo_Get(this.JobInformation_Ptr, colorGroupKey, ripColorInfo),
                InkMultiples = UpperConfigDLL.JobInformation_CustomColorParam_InkMultiples_Get(this.JobInformation_Ptr, colorGroupKey, ripColorInfo),
                InkPercent = UpperConfigDLL.JobInformation_CustomColorParam_InkPercent_Get(this.JobInformation_Ptr, colorGroupKey, ripColorInfo),
            };
            return result;
        }
        public void CustomColorRipInfo_Set(string colorGroupKey, CustomColorRipInfo customColorRipInfo)
        {
            // The target slot comes from the object's own OrigionColorRipInfo, not from a separate
            // argument. The five fields are then written one native call at a time.
            DLLWrap.EColorCode ripColorInfo = customColorRipInfo.OrigionColorRipInfo;
            UpperConfigDLL.JobInformation_CustomColorParam_Operation_Set(this.JobInformation_Ptr, colorGroupKey, ripColorInfo, customColorRipInfo.CustomColorOperation);
            UpperConfigDLL.JobInformation_CustomColorParam_DotSizeMode_Set(this.JobInformation_Ptr, colorGroupKey, ripColorInfo, customColorRipInfo.CustomColor_DotSizeMode);
            UpperConfigDLL.JobInformation_CustomColorParam_RipColorInfo_Set(this.JobInformation_Ptr, colorGroupKey, ripColorInfo, customColorRipInfo.ColorInfoArray);
            UpperConfigDLL.JobInformation_CustomColorParam_InkMultiples_Set(this.JobInformation_Ptr, colorGroupKey, ripColorInfo, customColorRipInfo.InkMultiples);
            UpperConfigDLL.JobInformation_CustomColorParam_InkPercent_Set(this.JobInformation_Ptr, colorGroupKey, ripColorInfo, customColorRipInfo.InkPercent);
        }

        public List<string> SupportPrintWayKeyList
        {
            get
            {
                return UpperConfigDLL.JobInformation_SupportPrintWayKeyList_Get(this.JobInformation_Ptr);
            }
        }
        #endregion Public Properties

        #region Public Properties
        /// <summary>
        /// The job source is held in managed memory and not in the native job; it defaults to
        /// ManualAdd.
        /// </summary>
        private DLLWrap.EJobSource _jobSource = DLLWrap.EJobSource.ManualAdd;

        private string _fileFullPath;

        public DLLWrap.EJobSource JobSource
        {
            get { return _jobSource; }
            set { _jobSource = value; }
        }

        public string FileFullPath
        {
            get
            {
                // The path is read from native code once and then cached. A null native result is
                // queried again on the next read, but a non-null path never refreshes.
                if (_fileFullPath == null)
                {
                    _fileFullPath = UpperConfigDLL.JobInformation_FileFullPath_Get(this.JobInformation_Ptr);
                }
                return _fileFullPath;
            }
        }

        public int PassNum
        {
            get { return UpperConfigDLL.JobInformation_PassNum_Get(this.JobInformation_Ptr); }
            set
            {
                UpperConfigDLL.JobInformation_PassNum_Set(this.JobInformation_Ptr, value, false);
                // After the native write, the whole element list is saved, so every PassNum
                // assignment causes a config file save.
                JobElementListManager.Instance.SaveAllElement_ToConfigFile();
            }
        }

        public int InkMultiples
        {
            get { return UpperConfigDLL.JobInformation_InkMultiples_Get(this.JobInformation_Ptr); }
            // Unlike PassNum, this setter and the PrintTimes setter write natively without saving
            // the element list.
            set { UpperConfigDLL.JobInformation_InkMultiples_Set(this.JobInformation_Ptr, value); }
        }

        public int PrintTimes
        {
            get { return UpperConfigDLL.JobInformation_PrintTimes_Get(this.JobInformation_Ptr); }
            set { UpperConfigDLL.JobInformation_PrintTimes_Set(this.JobInformation_Ptr, value); }
        }

        public DLLWrap.EScanMode_X ScanMode_X
        {
            get { return UpperConfigDLL.JobInformation_ScanMode_X_Get(this.JobInformation_Ptr); }
            set
            {
                UpperConfigDLL.JobInformation_ScanMode_X_Set(this.JobInformation_Ptr, value);
                JobElementListManager.Instance.SaveAllElement_ToConfigFile();
            }
        }

        public int PrintUsedTime_ms
        {
            get { return UpperConfigDLL.JobInformation_PrintUsedTime_ms_Get(this.JobInformation_Ptr); }
            set { UpperConfigDLL.JobInformation_PrintUsedTime_ms_Set(this.JobInformation_Ptr, value); }
        }

        public double Efficiency_M2_Per_Minute
        {
            get { return UpperConfigDLL.JobInformation_Efficiency_M2_Per_Minute_Get(this.JobInformation_Ptr); }
            set { UpperConfigDLL.JobInformation_Efficiency_M2_Per_Minute_Set(this.JobInformation_Ptr, value); }
        }

        public bool IsPrinted
        {
            get { return UpperConfigDLL.JobInformation_IsPrinted_Get(this.JobInformation_Ptr); }
            set
            {
                UpperConfigDLL.JobInformation_IsPrinted_Set(this.JobInformation_Ptr, value);
                JobElementListManager.Instance.SaveAllElement_ToConfigFile();
            }
        }

        public DLLWrap.SCopyConfig CopyConfig
        {
            get { return UpperConfigDLL.JobInformation_CopyConfig_Get(this.JobInformation_Ptr); }
            // The struct goes by ref to the native setter; value is the setter's own copy.
            set { UpperConfigDLL.JobInformation_CopyConfig_Set(this.JobInformation_Ptr, ref value); }
        }

        public DLLWrap.SRegionConfig RegionConfig
        {
            get { return UpperConfigDLL.JobInformation_RegionConfig_Get(this.JobInformation_Ptr); }
            set { UpperConfigDLL.JobInformation_RegionConfig_Set(this.JobInformation_Ptr, ref value); }
        }

        public float JobInfo_Width_mm { get { return UpperConfigDLL.JobInformation_Width_mm_Get(this.JobInformation_Ptr); } }
        public float JobInfo_Height_mm { get { return UpperConfigDLL.JobInformation_Height_mm_Get(this.JobInformation_Ptr); } }

        public int XResolution { get { return UpperConfigDLL.JobInformation_Resolution_X_Get(this.JobInformation_Ptr); } }

        public int YResolution { get { return UpperConfigDLL.JobInformation_Resolution_Y_Get(this.JobInformation_Ptr); } }

        public int BitsPerPixel { get { return UpperConfigDLL.JobInformation_BitsPerPixel_Get(this.JobInformation_Ptr); } }

        public string PreviewFullPath
        {
            // The preview path is built from FileFullPath and so uses the same cached path.
            get { return GlobalConfigDLL.PreviewFilePath_Get(this.FileFullPath); }

        }

        public DLLWrap.SRipJobInfo RipJobInfo
        {
            get { return UpperConfigDLL.JobInformation_RipJobInfo_Get(this.JobInformation_Ptr); }
        }

        public string Title
        {
            get
            {
                // A null or empty path gives a null title. Otherwise FileInfo.Name drops the
                // directory, so "C:\jobs\sample.tif" gives "sample.tif".
                if (string.IsNullOrEmpty(this.FileFullPath))
                {
                    return null;
                }
                return (new FileInfo(this.FileFullPath)).Name;
            }
        }
        public string Status
        {
            get
            {
                // The language is checked on every read. Simplified Chinese gets the translated
                // text and every other language gets the enum name.
                if (DLLWrap.FirstConfigDLL.LanguageType_Get() == DLLWrap.ELanguageType.Chinese_Simplified)
                {
                    return JobPrintingType_2_ChnText();
                }
                return JobPrintingType.ToString();
            }
        }
        private string JobPrintingType_2_ChnText()
        {
            string text = string.Empty;
            switch (this.JobPrintingType)
            {
                case JobPrintingType.Idle:
                    text = "空闲";
                    break;

                case JobPrintingType.Wait:
                    text = "待打印";
                    break;

                case JobPrintingType.Printing:
                    text = "打印中";
                    break;

                // Any value other than Idle, Wait or Printing returns an empty string.
                default:
                    break;
            }
            return text;
        }
        #endregion Public Properties

        #region 私有属性
        private int _imageHeight = 100;
        public int ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                // The refresh event fires only when the height actually changes.
                if (_imageHeight != value)
                {
                    _imageHeight = value;
                    this.Invoke_Event_NeedRefresh();
                }
            }
        }

        private bool m_selected;
        public bool Selected
        {
            get { return m_selected; }
            // Unlike ImageHeight, every assignment fires the refresh event, even when the value is
            // the same.
            set { m_selected = value; this.Invoke_Event_NeedRefresh(); }
        }
        #endregion 私有属性

        /// <summary>
        /// Uses the region size when the region is enabled and the full job size otherwise.
        /// Millimetres are converted to metres, and the result is multiplied by both copy counts.
        /// For example, with the region off, a 1000 × 500 mm job and 2 × 3 copies gives 1 × 0.5 =
        /// 0.5 m², times 6, which is 3.0 m².
        /// </summary>
        public double Area_m2_Get()
        {
            DLLWrap.SRegionConfig regionConfig = this.RegionConfig;
            double m2_Area_S = 0d;
            if (regionConfig.enable)
            {
                m2_Area_S = regionConfig.width_mm / 1000F * (regionConfig.height_mm / 1000F);
            }
            else
            {
                double m2_Width = this.JobInfo_Width_mm / 1000F;
                double m2_Height = this.JobInfo_Height_mm / 1000F;
                m2_Area_S = m2_Width * m2_Height;
            }

            DLLWrap.SCopyConfig copyConfig = this.CopyConfig;
            // A zero copy count on either axis makes the whole area zero.
            double result = m2_Area_S * copyConfig.xCopyCount * copyConfig.yCopyCount;
            return result;
        }

        public override bool IsPrintTimes_Completed()
        {
            // The job counts as done once the completed count reaches or passes PrintTimes. With
            // PrintTimes at 0, any non-negative count is already complete.
            return this.PrintTimes_Completed >= this.PrintTimes;
        }
        public override bool JobSource_IsHotFolder()
        {
            // Only the HotFolder source returns true; ManualAdd and any other source return false.
            return this.JobSource == DLLWrap.EJobSource.HotFolder;
        }
    }
}
