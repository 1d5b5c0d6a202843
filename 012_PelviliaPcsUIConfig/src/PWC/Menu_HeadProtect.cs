/*
 * Provides a lazily built context menu with two items that protect or unprotect the head through
 * the native controller. Each item's caption joins the localized user-levels string with the
 * localized protect or unprotect string. Clicks hand the native call to a delegate's BeginInvoke,
 * so it runs off the UI thread and the handler returns at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.PWC
{
	public class Menu_HeadProtect
	{
		private ContextMenu _contextMenu;
		public ContextMenu ContextMenu
		{
			get
			{
				// Reading this property also creates both items through their own lazy getters, so
				// the same item instances are shared with any caller of those properties.
				if(_contextMenu == null)
				{
					_contextMenu = new ContextMenu();
					_contextMenu.Popup += new EventHandler(_contextMenu_Popup);
					_contextMenu.MenuItems.Add(MenuItem_HeadProtect);
					_contextMenu.MenuItems.Add(MenuItem_HeadUnprotect);
				}
				return _contextMenu;
			}
		}
		private MenuItem _menuItem_HeadProtect;
		public MenuItem MenuItem_HeadProtect
		{
			get
			{
				if(_menuItem_HeadProtect == null)
				{
					_menuItem_HeadProtect = new MenuItem();
					{
						List<string> list = new List<string>();
						list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eUserLevels));
						list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Protect));
						_menuItem_HeadProtect.Text = LanguageResource.StringConnect(list);
					}
					_menuItem_HeadProtect.Click += new EventHandler(_menuItem_HeadProtect_Click);
				}
				return _menuItem_HeadProtect;
			}
		}
		void _menuItem_HeadProtect_Click(object sender, EventArgs e)
		{
			// BeginInvoke returns immediately, and the click handler does not wait for the native
			// call to complete.
			new MethodInvoker(() => { PWCControllerDLL.HeadProtect_HeadProtect(); }).BeginInvoke(null, null);
		}
		private MenuItem _menuItem_HeadUnprotect;
		public MenuItem MenuItem_HeadUnprotect
		{
			get
			{
				if(_menuItem_HeadUnprotect == null)
				{
					_menuItem_HeadUnprotect = new MenuItem();
					{
						List<string> list = new List<string>();
						list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eUserLevels));
						list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Unprotect));
						_menuItem_HeadUnprotect.Text = LanguageResource.StringConnect(list);
					}
					_menuItem_HeadUnprotect.Click += new EventHandler(_menuItem_HeadUnprotect_Click);
				}
				return _menuItem_HeadUnprotect;
			}
		}
		void _menuItem_HeadUnprotect_Click(object sender, EventArgs e)
		{
			// Uses the same asynchronous pattern as the protect handler, calling the unprotect
			// function instead.
			new MethodInvoker(() => { PWCControllerDLL.HeadProtect_HeadUnprotect(); }).BeginInvoke(null, null);
		}
		void _contextMenu_Popup(object sender, EventArgs e)
		{
		}
	}
}
