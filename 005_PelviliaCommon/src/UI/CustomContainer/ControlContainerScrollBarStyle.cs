/*
 * Scroll bar choices; Both is 0, so an unset value means Both.
 */
using System.Windows.Forms;
namespace Pelvilia.Common.UI.CustomContainer
{
	public enum ControlContainerScrollBarStyle
	{
		Both,
		Horizontal,
		Vertical
	}
}
