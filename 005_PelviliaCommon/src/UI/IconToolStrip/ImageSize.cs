/*
 * Image size steps from Small to ExtraLarge; Small is 0, the default.
 */
namespace Pelvilia.Common.UI.IconToolStrip
{
	public enum ImageSize
	{
		Small,
		Medium,
		Large,
		ExtraLarge
	}
}
