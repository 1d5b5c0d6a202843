/*
 * Delegate type for handlers receiving CustomUpDownButtonPaintEventArgs.
 */
using System.Windows.Forms;
namespace Pelvilia.Common.UI.Redraw
{
	public delegate void CustomUpDownButtonPaintEventHandler(object sender, CustomUpDownButtonPaintEventArgs e);
}
