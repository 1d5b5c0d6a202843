/*
 * Delegate type for handlers that receive ImageSizeChangingEventArgs.
 */
namespace Pelvilia.Common.UI.IconToolStrip
{
	public delegate void ImageSizeChangingEventHandler(object sender, ImageSizeChangingEventArgs e);
}
