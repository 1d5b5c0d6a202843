/*
 * Names where a handle sits: Rotate above the top edge, then eight square handles running
 * clockwise from the top-left corner.
 */
namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 锚点在矩形上的位置 </summary>
    public enum AnchorPosition
    {
        /// <summary> 旋转锚点，在上边中点的外侧 </summary>
        Rotate,
        Rectangle_TopLeft,
        Rectangle_Top,
        Rectangle_TopRight,
        Rectangle_Right,
        Rectangle_BottomRight,
        Rectangle_Bottom,
        Rectangle_BottomLeft,
        Rectangle_Left,
    }
}
