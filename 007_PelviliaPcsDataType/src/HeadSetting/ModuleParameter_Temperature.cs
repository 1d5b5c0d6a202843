/*
 * Describes one head module in the temperature settings: its margins, spacing, display name and
 * array of per-head-board temperature parameters. The constructor fills that array with one
 * default HeadParameter_Temperature. The Margins getter replaces null with the 4,4,4,4 default, so
 * readers always get an object.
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
	public class ModuleParameter_Temperature
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ModuleParameter_Temperature()
		{
			// One default entry makes HeadTemperatureParamList a length-1 array right after
			// construction. The setter can later replace it with any array, or with null.
			List<HeadParameter_Temperature> tmpHeadTemperatureParamList = new List<HeadParameter_Temperature>();
			tmpHeadTemperatureParamList.Add(new HeadParameter_Temperature());
			_headTemperatureParamList = tmpHeadTemperatureParamList.ToArray();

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


		private HeadParameter_Temperature[] _headTemperatureParamList;
		/// <summary>
		/// 头板参数
		/// </summary>
		public HeadParameter_Temperature[] HeadTemperatureParamList
		{
			get { return _headTemperatureParamList; }
			set { _headTemperatureParamList = value; }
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
