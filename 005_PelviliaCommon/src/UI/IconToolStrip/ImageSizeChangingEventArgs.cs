/*
 * Carries the ImageSize before and after a change, handing both unchanged to the generic
 * OldNewEventArgs base.
 */
namespace Pelvilia.Common.UI.IconToolStrip
{
    /// <summary>
    /// 图片尺寸即将改变事件参数：改变前与改变后的尺寸
    /// </summary>
    public class ImageSizeChangingEventArgs : OldNewEventArgs<ImageSize>
    {
        public ImageSizeChangingEventArgs(ImageSize oldValue, ImageSize newValue)
            : base(oldValue, newValue)
        {
        }
    }
}
