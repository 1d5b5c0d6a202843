/*
 * Keyed image source: a support check and a lookup by key and ImageSize, plus a provider count.
 */
using System.Drawing;
namespace Pelvilia.Common.UI.IconToolStrip
{
	public interface IMultipleImageProvider
	{
		bool IsImageSupported(object key, ImageSize size);
		Image GetImage(object key, ImageSize size);
		int ImageProviderCount
		{
			get;
		}
	}
}
