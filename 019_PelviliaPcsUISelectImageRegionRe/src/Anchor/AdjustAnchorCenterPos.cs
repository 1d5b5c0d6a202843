namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor
{
    /// <summary> 锚点中心相对基础控制点（AnchorHelper.GetBasePoint）的调整方式 </summary>
    public enum AdjustAnchorCenterPos
    {
        /// <summary> 不调整：锚点以基础控制点为中心 </summary>
        None,
    }
}
