/*
 * Holds the settings for the waveform editing page: an Enable flag that starts false, margins,
 * spacing and a display name, with no module list. The Margins getter recreates the 4,4,4,4
 * default whenever the field is null, so callers always get an object.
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
	/// 波形编辑设置类参数
	/// </summary>
	public class SettingParameter_WaveForm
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
		/// <summary>
		/// The default spacing is 4 by 4. Because Size is a value type, each get returns a copy.
		/// </summary>
		private Size _spacing = new Size(4, 4);
		/// <summary>
		/// 间隔
		/// </summary>
		public Size Spacing
		{
			get { return _spacing; }
			set { _spacing = value; }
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
