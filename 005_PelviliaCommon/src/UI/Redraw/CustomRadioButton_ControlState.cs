/*
 * Radio button states visible only inside this assembly; Normal is 0, the default.
 */
namespace Pelvilia.Common.UI.Redraw
{
	internal enum CustomRadioButton_ControlState
	{
		Normal,
		Hover,
		Pressed,
		Focused
	}
}
