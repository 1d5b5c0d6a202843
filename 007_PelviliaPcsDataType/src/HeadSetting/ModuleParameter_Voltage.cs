/*
 * Describes one head module in the voltage settings: its margins, spacing, display name and array
 * of per-head-board voltage parameters. The constructor seeds that array with one default
 * HeadParameter_Voltage, which in turn holds one voltage control and head id 1. The Margins getter
 * replaces null with the 4,4,4,4 default.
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
	public class ModuleParameter_Voltage
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ModuleParameter_Voltage()
		{
			// After construction HeadVoltageParamList has exactly one entry. The setter accepts
			// any array, including null.
			List<HeadParameter_Voltage> tmpHeadVoltageParamList = new List<HeadParameter_Voltage>();
			tmpHeadVoltageParamList.Add(new HeadParameter_Voltage());
			_headVoltageParamList = tmpHeadVoltageParamList.ToArray();
			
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


		private HeadParameter_Voltage[] _headVoltageParamList;
		/// <summary>
		/// 头板参数
		/// </summary>
		public HeadParameter_Voltage[] HeadVoltageParamList
		{
			get { return _headVoltageParamList; }
			set { _headVoltageParamList = value; }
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
