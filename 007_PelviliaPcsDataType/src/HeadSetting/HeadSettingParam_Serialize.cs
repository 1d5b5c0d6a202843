/*
 * Loads and saves the head settings screen configuration as one XML file that groups the pulse,
 * temperature, voltage, RalvirixVoltage and waveform settings. Instance_Create is the entry point:
 * it deserializes the file when it exists, and otherwise builds an object from the field
 * initializers and writes it out at once. The file location is recomputed on every access from the
 * startup folder, the head board type and the current printer subtype, so each board and subtype
 * pair has its own file. The XML work itself is delegated to CustomXmlSerializeProcessor.
 */
#region using

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using Pelvilia.Common;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting {
    /// <summary>
    /// 喷头参数设置界面参数
    /// </summary>
    public class HeadSettingParam_Serialize {
        private static log4net.ILog _log;
        /// <summary>
        /// Created on first use and named, through reflection, after the declaring class.
        /// </summary>
        private static log4net.ILog log {
            get {
                if (_log == null) {
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #region 静态方法

        /// <summary>
        /// 生成实例, 若存在Xml则从中反序列化, 否则生成实例并保存Xml文件。
        /// </summary>
        /// <returns></returns>
        public static HeadSettingParam_Serialize Instance_Create() {
            HeadSettingParam_Serialize res;
            // Writing the defaults immediately means the next call finds the file and takes the
            // deserialize branch instead.
            if (File.Exists(FileFullPath) == false) {
                // 不存在文件，生成对象并保存文件
                res = new HeadSettingParam_Serialize();
                res.Save();
            } else {
                // 存在文件，从文件反序列化生成对象
                res = HeadSettingParam_Serialize.Deserialize();
            }

            return res;
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public static string FileName {
            get { return "HeadSettingParam.xml"; }
        }
        /// <summary>
        /// 文件全路径名
        /// </summary>
        private static string FileFullPath {
            // The path is the startup folder, then AssemblyData\Variable\, the board type string,
            // a backslash, the printer subtype, and finally the file name. For board type A and
            // subtype B this gives <startup>\AssemblyData\Variable\A\B\HeadSettingParam.xml.
            // Because it is evaluated on every access, it follows any change to the board type or
            // subtype.
            get { return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData\\Variable\\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(), FileName); }
        }

        #endregion

        #region 序列化方法
        /// <summary>
        /// 序列化保存当前对象数据到xml文件。
        /// 标记 CustomSerializeIgnore 的成员数据将不会被保存。
        /// </summary>
        public void Save() {
            CustomXmlSerializeProcessor.Serialize(this, HeadSettingParam_Serialize.FileFullPath);
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public XmlNode Serialize(XmlDocument xmlDoc) {
            // Writes into the supplied document instead of the file and returns the node built for
            // this object. Save is the method that targets the file path.
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        /// <summary>
        /// 反序列化生成对象，从预定义的序列化文件中生成。
        /// 标记 CustomSerializeIgnore 的数据成员将不会被反序列化。
        /// </summary>
        /// <returns></returns>
        public static HeadSettingParam_Serialize Deserialize() {
            // Reflection resolves to HeadSettingParam_Serialize itself. The as cast yields null,
            // rather than throwing, if the processor returns an object of another type.
            System.Type type = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType;
            return CustomXmlSerializeProcessor.Deserialize(FileFullPath, type) as HeadSettingParam_Serialize;
        }
        #endregion

        #region 构造

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HeadSettingParam_Serialize() {
        }
        #endregion

        #region 控制类参数


        #region 脉宽设置参数
        /// <summary>
        /// Each settings group is created by its field initializer, so a new instance already holds
        /// a default pulse, temperature, voltage, RalvirixVoltage and waveform group.
        /// </summary>
        private SettingParameter_Pulse _pulseParam = new SettingParameter_Pulse();
        /// <summary>
        /// 脉宽设置参数
        /// </summary>
        public SettingParameter_Pulse PulseParam {
            get { return _pulseParam; }
            set { _pulseParam = value; }
        }

        #endregion

        #region 温度设置参数

        private SettingParameter_Temperature _temperatureParam = new SettingParameter_Temperature();
        /// <summary>
        /// 温度设置参数
        /// </summary>
        public SettingParameter_Temperature TemperatureParam {
            get { return _temperatureParam; }
            set { _temperatureParam = value; }
        }

        #endregion

        #region 电压设置参数

        private SettingParameter_Voltage _voltageParam = new SettingParameter_Voltage();
        /// <summary>
        /// 电压设置参数
        /// </summary>
        public SettingParameter_Voltage VoltageParam {
            get { return _voltageParam; }
            set { _voltageParam = value; }
        }

        #endregion

        #region 理光电压相关参数

        private SettingParameter_RalvirixVoltage _ralvirixVoltage = new SettingParameter_RalvirixVoltage();
        /// <summary>
        /// 理光电压相关参数
        /// </summary>
        public SettingParameter_RalvirixVoltage RalvirixVoltage {
            get { return _ralvirixVoltage; }
            set { _ralvirixVoltage = value; }
        }

        #endregion

        #region 波形编辑相关参数

        private SettingParameter_WaveForm _waveformParam = new SettingParameter_WaveForm();
        /// <summary>
        /// 波形编辑相关参数
        /// </summary>
        public SettingParameter_WaveForm WaveformParam {
            get { return _waveformParam; }
            set { _waveformParam = value; }
        }
        #endregion


        #endregion
    }
}
