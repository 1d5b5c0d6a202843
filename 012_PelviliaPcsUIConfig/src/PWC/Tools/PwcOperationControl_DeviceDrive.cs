/*
 * A group box of check boxes, one per drive index reported by GlobalConfigDLL, that converts to
 * and from a combined drive value in SDeviceDriveParam. Each check box's Tag holds its drive
 * index. The DeviceDriveParam getter adds up Command_CommonDLL.ControlBottomDevice_Index_2_Value
 * for every checked index. The setter clears every box and then checks each box whose index
 * appears in the array that ControlBottomDevice_CombineValue_2_Index decodes from the combined
 * value. The boxes and ControlList are built once, during construction, by DriveGroupBox_Create.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using System.Collections.Generic;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
	public class PwcOperationControl_DeviceDrive : UserControl
	{
		#region 变量

		ILog _log;
		/// <summary>
		/// Holds the check boxes in the order of the drive index list; filled only by
		/// DriveGroupBox_Create.
		/// </summary>
		List<CheckBox> _controlList;

		#endregion 变量

		#region 构造 & 析构

		public PwcOperationControl_DeviceDrive()
		{
			InitializeComponent();
			this.Initialize();
		}

		#endregion

		#region 属性

		/// <summary>
		/// 日志属性
		/// </summary>
		private ILog log
		{ 
			get 
			{
				if (_log == null)
				{					
					// Inside this getter, GetCurrentMethod is the getter itself, so the logger is
					// named after this control class and cached after the first call.
					string typeString = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
					_log = LogManager.GetLogger(typeString);
				}
				return _log;
			} 
		}

		/// <summary>
		/// 控件列表
		/// </summary>
		public List<CheckBox> ControlList
		{
			get
			{
				if (_controlList == null)
				{
					_controlList = new List<CheckBox>();
				}
				return _controlList;
			}
		}

		/// <summary>
		/// 设备驱动参数
		/// </summary>
		public SDeviceDriveParam DeviceDriveParam
		{
			get
			{
				SDeviceDriveParam data = new SDeviceDriveParam();

				// Starts at zero, so with no boxes checked, or no boxes at all, the combined value
				// is 0.
				data.indexCombineValue = 0;
				foreach (CheckBox checkBox in this.ControlList)
				{
					if (checkBox.Checked)
					{
						// Tag is the int drive index stored in DriveGroupBox_Create; the cast
						// unboxes it.
						int index = (int)checkBox.Tag;
						// The result is a sum of per-index values, e.g. with indexes 1 and 3
						// checked it is Index_2_Value(1) + Index_2_Value(3).
						data.indexCombineValue += Command_CommonDLL.ControlBottomDevice_Index_2_Value(index);
					}
				}

				return data;
			}
			set
			{
				//数据
				foreach (CheckBox checkBox in this.ControlList)
				{
					// Clears every box first, so boxes whose index is absent from the new value
					// end up unchecked.
					checkBox.Checked = false;
				}

				// A null array leaves every box unchecked; decoded indexes with no matching box
				// are ignored.
				int[] indexArray = Command_CommonDLL.ControlBottomDevice_CombineValue_2_Index(value.indexCombineValue);
				if (indexArray != null)
				{
					foreach (int valueIndex in indexArray)
					{
						foreach (CheckBox checkBox in this.ControlList)
						{
							if ((int)checkBox.Tag == valueIndex)
							{
								checkBox.Checked = true;
							}
						} 
					}
				}
			}
		}

		#endregion

		#region 初始化

		/// <summary>
		/// 所有的初始化
		/// </summary>
		private void Initialize()
		{
			//字体
			this.Font = GlobalOption.Instance.Font;

			this.Initialize_Layout();
		}

		#region Layout



		/// <summary>
		/// Layout初始化
		/// </summary>
		private void Initialize_Layout()
		{
			// Two columns, with the group box spanning both, so it occupies the single row.
			GridLayout mainLayout = new GridLayout(this, 2);
			mainLayout.SetMargins(0, 0, 0, 0);
			mainLayout.SetSpacing(4, 4);


			GroupBox driveGroupBox = this.DriveGroupBox_Create();
			GridData driveGroupBox_PreferedData = new GridData(driveGroupBox, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false,  2, 1);
			driveGroupBox_PreferedData.Layout = mainLayout;

			// The control takes the layout's preferred size, which depends on the group box sized
			// below.
			this.Size = mainLayout.PreferredContainerSize;
		}

		/// <summary>
		/// 驱动组控件名称
		/// </summary>
		/// <returns></returns>
		private string GroupBox_Name_Get()
		{
			List<string> groupStringList = new List<string>()
			{
			   FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Setting_工具),
               FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Setting_设备驱动选择),
               FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.PWC_Setting_驱动设置),
			
			};
			// The group title is three localized strings joined by LanguageResource.StringConnect.
			return LanguageResource.StringConnect(groupStringList);
		}


		/// <summary>
		/// 设备驱动控件
		/// </summary>
		/// <returns></returns>
		private GroupBox DriveGroupBox_Create()
		{
			GroupBox groupBox = new GroupBox();
			groupBox.Font = GlobalOption.Instance.Font;
			groupBox.Text = this.GroupBox_Name_Get();

			// A single column, so the check boxes are stacked vertically in the order of the index
			// list.
			GridLayout layout = new GridLayout(groupBox, 1);
			layout.SetSpacing(4, 4);
			layout.SetMargins(8, 8, 8, 8);

			// With a null list the group box is empty, ControlList stays empty and
			// DeviceDriveParam reads as 0.
			int[] dirveIndexArray = GlobalConfigDLL.DeviceDriveParam_DriveParamIndexList_Get();
			if (dirveIndexArray != null)
			{
				foreach (int driveIndex in dirveIndexArray)
				{
					CheckBox control = new CheckBox();
					this.ControlList.Add(control);

					string displayName = GlobalConfigDLL.DeviceDriveParam_DriveIndex_2_DisplayName(driveIndex);
					if (string.IsNullOrEmpty(displayName))
					{
						// Without a display name, the box shows the raw index number.
						control.Text = driveIndex.ToString();
					}
					else
					{
						control.Text = displayName;
					}

					// This Tag links the box to its index for both directions of DeviceDriveParam.
					control.Tag = driveIndex;
					GlobalOption.Instance.SetFont_AdjustControlSize(control);

					GridData data = new GridData(control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
					data.Layout = layout;
				}
			}


			// Sized after all boxes are added, so the preferred size covers every row.
			groupBox.ClientSize = layout.PreferredContainerSize;
			return groupBox;
		}



		#endregion



		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
