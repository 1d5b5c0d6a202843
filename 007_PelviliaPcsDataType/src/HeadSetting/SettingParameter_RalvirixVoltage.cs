/*
 * Two stored settings for the RalvirixVoltage page: an Enable flag that starts false, and the
 * number of head-control columns per head board, which defaults to 8.
 */
#region using

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.Serialization;

using Pelvilia.Pcs.DataType.HeadSetting;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
	/// <summary>
	/// 理光电压相关参数
	/// </summary>
	public class SettingParameter_RalvirixVoltage
	{
		private bool _enable;
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Enable
		{
			get { return _enable; }
			set { _enable = value; }
		}

		
		/// <summary>
		/// There is no range check, so zero or negative values are kept as given.
		/// </summary>
		private int _headControlColumnCount = 8;
		/// <summary>
		/// 单个头板上喷头控制面板排布列数，默认为8
		/// </summary>
		public int HeadControlColumnCount
		{
			get { return _headControlColumnCount; }
			set { _headControlColumnCount = value; }
		}
	}
}
