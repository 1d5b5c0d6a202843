/*
 * Stores layout settings for a job information panel (two heights, split orientation, splitter
 * distance) in an XML file whose folder depends on the current head board type and printer
 * subtype. Instance_Create loads the file, or writes defaults when it is missing. It keeps no
 * cached instance, so each call goes to the disk. Every property setter saves the whole object
 * immediately when the value actually changes. Serialize and Deserialize let the settings travel
 * inside a larger XML document, and Deserialize writes the received values to this class's own
 * file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Design;
using System.Reflection;

using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;


namespace Pelvilia.Pcs.DataType.Config.Job
{
    /// <summary>
    /// 序列化相关的工况界面的一些配置
    /// </summary>
    public class JobInfoControlConfig_Serialize
    {
        static log4net.ILog _log;
        static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return JobInfoControlConfig_Serialize._log;
            }
        }

        public static JobInfoControlConfig_Serialize Instance_Create()
        {
            JobInfoControlConfig_Serialize obj = null;
            if (!File.Exists(FileFullPath))
            {
                obj = new JobInfoControlConfig_Serialize();
                obj.Save();
            }
            else
            {
                Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                // No default is substituted here, so the method returns null if the file does not
                // deserialize into this type.
                obj = CustomXmlSerializeProcessor.Deserialize(FileFullPath, type) as JobInfoControlConfig_Serialize;
            }
            return obj;
        }

        public static string FileName
        {
            get { return "JobInfoControlConfig_Serialize.xml"; }
        }
        static string FileFullPath
        {
            get
            {
                // Builds <startup>\AssemblyData\Variable\<head board type>\<printer
                // subtype>\JobInfoControlConfig_Serialize.xml. Changing either type value points
                // later loads and saves at a different file.
                return Path.Combine(Path.Combine(Application.StartupPath,
                    @"AssemblyData\Variable\" + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get()), 
                    FileName);
            }
        }

        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, FileFullPath);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }


        public System.Xml.XmlNode Serialize(System.Xml.XmlDocument xmlDoc)
        {
            // Uses the document-based overload, so this path returns a node for embedding instead
            // of writing to FileFullPath.
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static void Deserialize(System.Xml.XmlNode rootNode)
        {
            // The rebuilt object is neither returned nor cached, so the only lasting effect of
            // this method is what Save writes to the file.
            JobInfoControlConfig_Serialize obj = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(JobInfoControlConfig_Serialize)) as JobInfoControlConfig_Serialize;
            // 此次反序列化之后再保存一次，防止一些已经修改过的参数因为重新加载而丢失
            obj.Save();
        }

        int _jobInfoControl_Height = 150;
        /// <summary>
        /// 工况信息控件的高度
        /// </summary>
        public int JobInfoControl_Height
        {
            get { return _jobInfoControl_Height; }
            set
            {
                // Skipping equal values avoids a disk write when the same height is assigned
                // again.
                if (_jobInfoControl_Height != value)
                {
                    _jobInfoControl_Height = value;
                    Save();
                }
            }
        }

        int _jobInfoControl_Height_SpliterPanel_1 = 100;
        /// <summary>
        /// 工况信息控件左边的界面的高度
        /// </summary>
        public int JobInfoControl_Height_SpliterPanel_1
        {
            get { return _jobInfoControl_Height_SpliterPanel_1; }
            set
            {
                if (_jobInfoControl_Height_SpliterPanel_1 != value)
                {
                    _jobInfoControl_Height_SpliterPanel_1 = value;
                    Save();
                }
            }
        }

        Orientation _splitContainer_Orientation = Orientation.Vertical;
        /// <summary>
        /// SplitContainer控件的方向
        /// </summary>
        public Orientation SplitContainer_Orientation
        {
            get { return _splitContainer_Orientation; }
            set
            {
                if (_splitContainer_Orientation != value)
                {
                    _splitContainer_Orientation = value;
                    Save();
                }
            }
        }

        int _splitterDistance = 800;
        public int SplitterDistance
        {
            get { return _splitterDistance; }
            set
            {
                // As with the other settings, a change here rewrites the whole file, so all four
                // values are saved together.
                if (_splitterDistance != value)
                {
                    _splitterDistance = value;
                    Save();
                }
            }
        }
    }
}
