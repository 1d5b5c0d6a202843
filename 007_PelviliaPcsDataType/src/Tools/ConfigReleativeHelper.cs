/*
 * Declares a public class whose only member is an empty parameterless constructor, so its
 * instances carry no state.
 */
using Pelvilia.Pcs.DataType;
using log4net;
using System.Windows.Forms;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.DataType.Tools
{
	/// <summary>
	/// 配置文件与文件存储位置相关的辅助类
	/// </summary>
	public class ConfigReleativeHelper
    {
        public ConfigReleativeHelper()
        {

        }
    }
}
