/*
 * Contract for an object that reports whether it supports an ImageSize and supplies that image.
 */
using System.Drawing;
namespace Pelvilia.Common.UI.IconToolStrip
{
	public interface IImageProvider
	{
		bool IsImageSupported(ImageSize size);
		Image GetImage(ImageSize size);
	}
}
