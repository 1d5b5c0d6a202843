/*
 * Interaction states for the flat combo box; Normal is 0, the default.
 */
namespace Pelvilia.Common.UI.CustomComboBox.ComboBox_Flat
{
	public enum ControlState
	{
		Normal,
		Hover,
		Pressed,
		Focused
	}
}
