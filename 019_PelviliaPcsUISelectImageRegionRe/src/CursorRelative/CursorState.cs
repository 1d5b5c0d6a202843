namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.CursorRelative
{
    /// <summary> 光标状态，CustomCursors.GetCursor 由它得到光标 </summary>
    public enum CursorState
    {
        Default,
        Wait,
        /// <summary> 改变大小，箭头方向随锚点的角度 </summary>
        Size,
        Rotate,
        Rotating,
        /// <summary> 可移动（鼠标在矩形上，未按键） </summary>
        Move,
        /// <summary> 正在移动（按住左键拖动） </summary>
        Moving,
        Move_Add,
        Moving_Add,
        Cross,
        ZoomIn,
        ZoomOut,
        Hand,
        Handing,
    }
}
