/*
 * Corner rounding choices; None is 0, the default value.
 */
namespace Pelvilia.Common.UI.CustomComboBox.ComboBox_Flat
{
	public enum RoundStyle
	{
		None,
		All,
		Left,
		Right,
		Top,
		Bottom,
		BottomLeft,
		BottomRight
	}
}
