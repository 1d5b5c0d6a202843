/*
 * Holds the settings for the voltage page: an Enable flag that starts false, margins, spacing, a
 * display name and an array of module parameters. Nothing seeds that array, so it stays null until
 * assigned. The Margins getter recreates the 4,4,4,4 default whenever the field is null.
 */
#region using

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml.Serialization;

using Pelvilia.Pcs.DataType.HeadSetting;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
	/// <summary>
	/// 电压设置类参数
	/// </summary>
	public class SettingParameter_Voltage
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


		/// <summary>
		/// The field is null until assigned, because no constructor fills it.
		/// </summary>
		private ModuleParameter_Voltage[] _moduleParamList;
		/// <summary>
		/// 模组参数
		/// </summary>
		public ModuleParameter_Voltage[] ModuleParamList
		{
			get { return _moduleParamList; }
			set { _moduleParamList = value; }
		}

		private string _name = "电压";
		/// <summary>
		/// 名称，默认设置为电压
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
