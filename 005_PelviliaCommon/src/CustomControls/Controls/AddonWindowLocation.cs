/*
 * Window placement choices; None is 0, the default of an unset field.
 */
namespace CustomControls.Controls
{
	public enum AddonWindowLocation
	{
		None,
		Right,
		Bottom
	}
}
