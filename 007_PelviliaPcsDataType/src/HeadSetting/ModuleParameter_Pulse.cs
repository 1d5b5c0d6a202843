/*
 * Describes one head module in the pulse-width settings: its margins, spacing, display name and
 * array of per-head-board pulse parameters. The constructor fills that array with one default
 * HeadParameter_Pulse. The Margins getter replaces null with the 4,4,4,4 default.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml.Serialization;

using Pelvilia.Pcs.DataType.HeadSetting;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
	/// <summary>
	/// 喷头模组参数
	/// </summary>
	public class ModuleParameter_Pulse
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ModuleParameter_Pulse()
		{
			// Starting with one default entry makes HeadPulseParamList a non-null array of length
			// 1 after construction. A later set may replace it with any array, or with null.
			List<HeadParameter_Pulse> tmpHeadPulseParamList = new List<HeadParameter_Pulse>();
			tmpHeadPulseParamList.Add(new HeadParameter_Pulse());
			this._headPulseParamList = tmpHeadPulseParamList.ToArray();
		}

		private Margins _margins = new Margins(4, 4, 4, 4);
		/// <summary>
		/// 边界
		/// </summary>
		public Margins Margins
		{
			get
			{
				if (this._margins == null)
				{
					this._margins = new Margins(4, 4, 4, 4);
				}
				return _margins;
			}
			set { _margins = value; }
		}
		private Size _spacing = new Size(4, 4);
		/// <summary>
		/// 间隔
		/// </summary>
		public Size Spacing
		{
			get { return _spacing; }
			set { _spacing = value; }
		}


		private HeadParameter_Pulse[] _headPulseParamList;
		/// <summary>
		/// 头板参数
		/// </summary>
		public HeadParameter_Pulse[] HeadPulseParamList
		{
			get { return _headPulseParamList; }
			set { _headPulseParamList = value; }
		}

		private string _name = "Module_Id";
		/// <summary>
		/// 名称，默认设置为Module_Id
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
