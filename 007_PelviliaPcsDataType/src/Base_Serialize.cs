/*
 * Loads and saves one settings object as XML at AssemblyData\Base_Serialize.xml under the startup
 * folder, through CustomXmlSerializeProcessor. CreateInstance returns a new object on each call.
 * The object is read from that file, or built with defaults and saved when the file is absent. The
 * XmlNode pair embeds the object in a larger XML document or restores it from one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.DataType
{
	/// <summary>
	/// 用于序列化的存储类 
    /// 修改此类，需检查是否存在序列化与反序列化依赖关系
    /// 特别地注意，“\AssemblyData”目录下的配置文件，与软件版本绑定
    /// 如果修改类的结构，可能会导致反序列化无法进行，从而产生异常                                   
	/// </summary>
	public class Base_Serialize
	{
		#region [....Log....]
		private ILog _log;
		/// <summary>
		/// Logger named after the declaring class, created on first use and cached per instance.
		/// </summary>
		protected ILog log
		{
			get
			{
				if (_log == null)
				{
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(name);
				}
				return _log;
			}
		}
		#endregion [....Log....]

        public Base_Serialize( )
        {
        }

		public static Base_Serialize CreateInstance()
		{
			Base_Serialize base_Serialize = null;
			if (!File.Exists(Base_Serialize_FilePath))
			{
				// 文件不存在的情况
				base_Serialize = new Base_Serialize();
				// Writing the defaults means the next call finds a file and takes the deserialize
				// branch.
				base_Serialize.Save();
			}
			else
			{
                Type type = MethodBase.GetCurrentMethod().DeclaringType;
                base_Serialize = CustomXmlSerializeProcessor.Deserialize(Base_Serialize_FilePath, type) as Base_Serialize;
				// A null or wrongly typed result falls back to defaults, and this branch does not
				// save them.
				if (base_Serialize == null)
				{
					base_Serialize = new Base_Serialize();
				}
			}
			return base_Serialize;
		}

        // 文件名
        public static string FileName
        {
            get
            {
                return "Base_Serialize.xml";
            }
        }

        # region [....序列化相关代码....]
		// 存储路径
		private static string Base_Serialize_FilePath
		{
			get
			{
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData"), FileName);
			}
		}

		public void Save()
		{
			// Write errors are logged rather than thrown to the caller.
			try
			{
                CustomXmlSerializeProcessor.Serialize(this, Base_Serialize_FilePath);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		public XmlNode Serialize(XmlDocument xmlDoc)
		{
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
		}

		public static Base_Serialize Deserialize(XmlNode rootNode)
		{
			// The restored object is saved at once, so the file matches the node.
			Base_Serialize base_ForPCS = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(Base_Serialize)) as Base_Serialize;
			base_ForPCS.Save();
			return base_ForPCS;
		}


		#endregion [....序列化相关代码....]
	}
}
