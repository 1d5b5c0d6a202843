/*
 * Layout directions; Horizontal is 0, the default value.
 */
namespace Pelvilia.Common.UI.CustomControl
{
	public enum BmpLayoutType
	{
		Horizontal,
		Vertical
	}
}
