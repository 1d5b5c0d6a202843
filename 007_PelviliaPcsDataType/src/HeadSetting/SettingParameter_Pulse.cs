/*
 * Holds the top-level settings for the pulse-width page: an Enable flag, margins, spacing, a name
 * and the array of module parameters. The constructor seeds one default ModuleParameter_Pulse, so
 * a new object already reaches down through one module to one head-board entry. The Margins getter
 * never returns null.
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
	/// 脉宽设置类特定参数
	/// </summary>
	public class SettingParameter_Pulse
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public SettingParameter_Pulse()
		{
			// Seeding one module makes ModuleParamList a length-1 array as soon as the object
			// exists.
			List<ModuleParameter_Pulse> tmpModuleParamList = new List<ModuleParameter_Pulse>();
			tmpModuleParamList.Add(new ModuleParameter_Pulse());
			this._moduleParamList = tmpModuleParamList.ToArray();
		}

		/// <summary>
		/// This field has no initializer, so the page starts disabled (false) until Enable is set.
		/// </summary>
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


		private ModuleParameter_Pulse[] _moduleParamList;
		/// <summary>
		/// 模组参数
		/// </summary>
		public ModuleParameter_Pulse[] ModuleParamList
		{
			get { return _moduleParamList; }
			set { _moduleParamList = value; }
		}

		private string _name = "脉宽";
		/// <summary>
		/// 名称，默认设置为脉宽
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}
}
