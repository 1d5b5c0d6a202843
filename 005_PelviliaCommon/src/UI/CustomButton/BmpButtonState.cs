/*
 * Button drawing states; Normal is 0, so it is the default.
 */
using System.Windows.Forms;
namespace Pelvilia.Common.UI.CustomButton
{
	public enum BmpButtonState
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}
}
