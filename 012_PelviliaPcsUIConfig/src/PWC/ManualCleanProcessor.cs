/*
 * Lazily builds a context menu of the manual clean entries from the native config library and
 * starts a manual clean for the clicked entry.
 */
using System;
using System.Windows.Forms;

using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.PWC
{
	public class ManualCleanProcessor
	{
		public ManualCleanProcessor()
		{
		}
		#region ContextMenu
		private ContextMenu _contextMenu;
		public ContextMenu ContextMenu
		{
			get
			{
				// The menu is built only once, so its items reflect the entry count and names at
				// first access.
				if(_contextMenu == null)
				{
					_contextMenu = new ContextMenu();
					int count = GlobalConfigDLL.PWCConfigTool_CleanParam_Count(EPWCConfigCleanType.Manual);
					for(int index = 0; index < count; index++)
					{
						string menuItemText = GlobalConfigDLL.PWCConfigTool_NameKey_Get(EPWCConfigCleanType.Manual, index);
						MenuItem menuItem = new MenuItem(menuItemText);
						menuItem.Click += new EventHandler(menuItem_Click);
						_contextMenu.MenuItems.Add(menuItem);
					}
				}
				return _contextMenu;
			}
		}
		#endregion
		#region Handlers
		private void menuItem_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = sender as MenuItem;
			// The index is found again from the clicked caption, which must match a name key known
			// to the config library.
			int index = GlobalConfigDLL.PWCConfigTool_NameKey_2_Index(EPWCConfigCleanType.Manual, menuItem.Text);
			PWCControllerDLL.MultipleOperation_2(true, IntPtr.Zero, 300000, true, EPWCConfigCleanType.Manual, index);
		}
		#endregion
	}
}
