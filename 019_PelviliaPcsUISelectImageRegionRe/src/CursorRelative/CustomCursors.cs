/*
 * Supplies mouse cursors for the region-selection elements, mixing stock Windows Forms cursors
 * with custom .cur files embedded as manifest resources in this assembly. Each custom cursor is
 * loaded on first access and cached in its own static field, and a failed load yields null.
 * CustomCursors.GetCursor maps a CursorState to a cursor, and for the Size state it passes an
 * angle to SizeCursorVsPosition. SizeCursorVsPosition folds that angle into one of four
 * double-headed resize arrows. It also derives an anchor's angle on an upright rectangle, with the
 * angle adjusted when the rectangle's width or height is negative.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.UI.SelectImageRegion.RectElement.Anchor;

namespace Pelvilia.Pcs.UI.SelectImageRegion.RectElement.CursorRelative
{
    /// <summary> 自定义光标（鼠标图标） </summary>
    public class CustomCursors
    {
        /// <summary>选择工具光标 </summary>
        static Cursor rotate, rotating, move, moving, add, zoomIn, zoomOut, hand, handing;

        #region 自定义光标


        /// <summary>
        /// Private, so it is reachable only through GetCursor with CursorState.Handing; Hand below
        /// works the same way.
        /// </summary>
        static private Cursor Handing
        {
            get
            {
                return LoadCursor(ref handing, "Handing.cur");
            }
        }

        static private Cursor Hand
        {
            get
            {
                return LoadCursor(ref hand, "Hand.cur");
            }
        }
        /// <summary>缩小光标</summary>
        static public Cursor ZoomOut
        {
            get
            {
                return LoadCursor(ref zoomOut, "ZoomOut.cur");
            }
        }
        /// <summary>放大光标</summary>
        static public Cursor ZoomIn
        {
            get
            {
                return LoadCursor(ref zoomIn, "ZoomIn.cur");
            }
        }
        /// <summary>添加元素图标</summary>
        static public Cursor Add
        {
            get
            {
                return LoadCursor(ref add, "Add.cur");
            }
        }
        /// <summary> 移动光标，手为空 手张开，拳头为关闭 </summary>
        static public Cursor Move
        {
            get
            {
                return LoadCursor(ref move, "Move.cur");
            }
        }
        /// <summary> 移动光标，手为空 手张开，拳头为关闭 </summary>
        static public Cursor Moving
        {
            get
            {
                return LoadCursor(ref moving, "Moving.cur");
            }
        }
        /// <summary> 旋转 （顶点的光标），不规则的圆形箭头</summary>
        static public Cursor Rotate
        {
            get
            {
                return LoadCursor(ref rotate, "Rotate.cur");
            }
        }
        /// <summary> 正在旋转光标，不规则的圆形箭头</summary>
        static public Cursor Rotating
        {
            get
            {
                return LoadCursor(ref rotating, "Rotating.cur");
            }
        }

        /// <summary> 自定义光标根据资源文件名字 载入资源 返回Cursor对象 </summary>
        static private Cursor LoadCursor(ref Cursor cursor, string cursorFileName)
        {
            // The ref field is the cache, so only the first successful call reads the resource.
            // When loading fails, null is returned and nothing is stored, so each later access
            // searches the resources again.
            if (cursor != null)
            { // 内部缓存不为空则返回缓存，否则载入资源文件
                return cursor;
            }
            // Only resources embedded in the assembly that defines CustomCursors are searched.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(CustomCursors));
            // Swaps the short file name for the full manifest name that contains it. If nothing
            // matches, the method returns null rather than throwing.
            cursorFileName = GetFullResoureName(assembly.GetManifestResourceNames(), cursorFileName);
            if (cursorFileName == null)
            {
                return null;
            }
            Stream cursorStream = assembly.GetManifestResourceStream(cursorFileName);
            if (cursorStream == null)
            {
                return null;
            }
            // The cursor is stored through the ref parameter, which fills the caller's static
            // field, and the same object is returned.
            cursor = new Cursor(cursorStream);
            return cursor;
        }

        /// <summary> 资源文件名字和部分文件名字，部分文件名字是小写，返回全名 </summary>
        static private string GetFullResoureName(string[] resourceNameArray, string resourceName)
        {
            // A null name list or null name means no match.
            if (resourceNameArray == null || resourceName == null)
                return null;
            // Both sides are lowercased, so the match ignores case. The first manifest name
            // containing the short name wins, for example "Rotate.cur" matches any resource name
            // ending in "rotate.cur".
            resourceName = resourceName.ToLower();
            foreach (string t in resourceNameArray)
            {
                if (t != null && t.ToLower().IndexOf(resourceName) >= 0)
                {
                    return t;
                }
            }
            return null;
        }


        #endregion
     
        /// <summary> 获得自定义光标 </summary>
        static public System.Windows.Forms.Cursor GetCursor( CursorState cursorState, RectangleElement elementBase, AnchorPosition anchorPosition)
        {
            // The angle stays 0 unless the state is Size and an element is given. A Size request
            // with a null element therefore gets 0, which maps to the horizontal SizeWE arrow.
            float angleOfSizeCursor = 0;
            if (null != elementBase)
            {
                if (cursorState == CursorState.Size)
                {
                    angleOfSizeCursor = elementBase.CalculateAngleOfAnchor(anchorPosition);
                }
            }
            return CustomCursors.GetCursor(cursorState, angleOfSizeCursor);
        }

        /// <summary> 获得自定义光标 </summary>
        static public System.Windows.Forms.Cursor GetCursor(CursorState cursorState, float angleOfSizeCursor)
        {
            // This starting value is always overwritten, because every case assigns a cursor or
            // throws.
            System.Windows.Forms.Cursor cursor =  System.Windows.Forms.Cursors.Default ;
            switch (cursorState)
            {
                case CursorState.Default:
                    cursor = System.Windows.Forms.Cursors.Default;
                    break;
                case CursorState.Wait:
                    cursor = System.Windows.Forms.Cursors.WaitCursor;
                    break;
                case CursorState.Size:
                    // Only this state uses the angle. It is folded into one of the four stock
                    // resize cursors.
                    cursor = SizeCursorVsPosition.GetCursor(angleOfSizeCursor);
                    break;
                case CursorState.Rotate:
                    // Custom cursors come from embedded resources and can be null when the
                    // resource is absent, so callers may receive null from these cases.
                    cursor = Rotate;
                    break;
                case CursorState.Rotating:
                    cursor = Rotating;
                    break;
                case CursorState.Move:
                    cursor = Move;
                    break;
                case CursorState.Moving:
                    cursor = Moving;
                    break;
                // Both add states share one cursor, whether idle or dragging.
                case CursorState.Move_Add:
                case CursorState.Moving_Add:
                    cursor = Add;
                    break;
                case CursorState.Cross:
                    cursor = System.Windows.Forms.Cursors.Cross;
                    break;
                case CursorState.ZoomIn:
                    cursor = ZoomIn;
                    break;
                case CursorState.ZoomOut:
                    cursor = ZoomOut;
                    break;
                case CursorState.Hand:
                    cursor = Hand;
                    break;
                case CursorState.Handing:
                    cursor = Handing;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("CursorState = " + cursorState);
            }
            return cursor;
        }

    }


    /// <summary> 大小光标和位置的关系 </summary>
    public class SizeCursorVsPosition
    {

        /// <summary> 获得大小光标 </summary>
        static public Cursor GetCursor(Anchor.AnchorPosition anchorPos, RectangleElement element)
        {
            Cursor cursor = null;
            // The rotate anchor needs no geometry, so a null element is allowed only in this
            // branch.
            if (anchorPos == Anchor.AnchorPosition.Rotate)
            {
                cursor = CustomCursors.Rotate;
            }
            else
            {
                // Every other anchor needs the element's rectangle to work out its angle.
                if (element == null)
                    throw new ArgumentNullException("private static Cursor GetCursor( AnchorPosition anchorPos , ElementBase element )");

                cursor = GetCursor(CalAngleOfAnchor(anchorPos, element));
            }

            return cursor;
        }


        /// <summary> 获得单位直角三角形的夹角 </summary>
        static private float CalAngleOfAnchor(Anchor.AnchorPosition anchorPos, RectangleElement elementBase)
        {
            float angle = 0;
            // A null element throws NotImplementedException here, although the public caller
            // already rejects null before reaching this point.
            if (elementBase != null)
            {
                angle = CalAngleInHorizontalRectangle(anchorPos, elementBase.Rectangle);
            }
            else
            {
                throw new NotImplementedException("Other type is not processed!");
            }
            // The angle returned from the horizontal-rectangle calculation is already below 360,
            // so this step does not change it.
            angle %= 360;
            return angle;
        }
        /// <summary> 获得合适的光标资源 </summary>
        static public Cursor GetCursor(float angle)
        {
            // Negative angles are raised in steps of 180 until they are non-negative. Example: -45
            // becomes 135 and gives SizeNESW.
            while (angle < 0)
            {
                angle += 180;
            }
            // A resize arrow is two-headed, so θ and θ+180 look the same. For example, 225 becomes
            // 45 and gives SizeNWSE.
            angle %= 180;
            // The thresholds split 0–180 into 45-degree sectors centred on 0, 45, 90 and 135. At
            // 157.5 and above the angle is close to 180 again, so it wraps back to SizeWE.
            if (angle < 22.5)
            {
                return Cursors.SizeWE;
            }
            else if (angle < 67.5)
            {
                return Cursors.SizeNWSE;
            }
            else if (angle < 112.5)
            {
                return Cursors.SizeNS;
            }
            else if (angle < 157.5)
            {
                return Cursors.SizeNESW;
            }
            else
            {
                return Cursors.SizeWE;
            }
        }

        /// <summary> 获得在正矩形中各个顶点的角度（正值）：在正矩形中的角度 </summary>
        static public float CalAngleInNormalRectangle(AnchorPosition anchorPos)
        {
            // Angles are in screen coordinates with y pointing down, starting at 0 for Right and
            // going clockwise in 45-degree steps, so Bottom is 90 and TopLeft is 225. Rotate and
            // any other value throw.
            float angle = 0;
            switch (anchorPos)
            {
                case AnchorPosition.Rectangle_Right:
                    angle = 0;
                    break;
                case AnchorPosition.Rectangle_BottomRight:
                    angle = 45;
                    break;
                case AnchorPosition.Rectangle_Bottom:
                    angle = 90;
                    break;
                case AnchorPosition.Rectangle_BottomLeft:
                    angle = 135;
                    break;
                case AnchorPosition.Rectangle_Left:
                    angle = 180;
                    break;
                case AnchorPosition.Rectangle_TopLeft:
                    angle = 225;
                    break;
                case AnchorPosition.Rectangle_Top:
                    angle = 270;
                    break;
                case AnchorPosition.Rectangle_TopRight:
                    angle = 315;
                    break;
                default:
                    throw new System.NotImplementedException("public float GetAngleInNormalRectangle( AnchorPosition anchorPos )");
            }
            return angle;
        }

        /// <summary> 获得在横向矩形中的角度：小于360 </summary>
        static private float CalAngleInHorizontalRectangle(AnchorPosition anchorPos, Rectangle rect)
        {
            float angle = CalAngleInNormalRectangle(anchorPos);

            //  逆序的矩形角度旋转180度 
            if (rect.Width < 0 && rect.Height < 0)
            {
                // With both sides negative, each anchor sits on the opposite side of the
                // rectangle. For example, TopLeft 225 + 180 = 405, which wraps to 45 at the end.
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_TopLeft:
                    case AnchorPosition.Rectangle_Top:
                    case AnchorPosition.Rectangle_TopRight:
                    case AnchorPosition.Rectangle_Right:
                    case AnchorPosition.Rectangle_BottomRight:
                    case AnchorPosition.Rectangle_Bottom:
                    case AnchorPosition.Rectangle_BottomLeft:
                    case AnchorPosition.Rectangle_Left:
                        angle += 180;
                        break;
                    default:
                        throw new NotImplementedException("Other anchor position isn't processed!");
                }
            }
            else if (rect.Width < 0)
            {
                // A negative width mirrors the rectangle left to right. For example, TopLeft 225 +
                // 90 = 315 is TopRight's angle, TopRight 315 + 270 = 585 wraps to 225, and Right
                // becomes 180. Top and Bottom keep their angles.
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_Top:
                    case AnchorPosition.Rectangle_Bottom:
                        break;
                    case AnchorPosition.Rectangle_TopLeft:
                    case AnchorPosition.Rectangle_BottomRight:
                        angle += 90;
                        break;
                    case AnchorPosition.Rectangle_TopRight:
                    case AnchorPosition.Rectangle_BottomLeft:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_Right:
                    case AnchorPosition.Rectangle_Left:
                        angle += 180;
                        break;
                    default:
                        throw new System.NotImplementedException("Other anchor position isn't processed!");
                }
            }
            else if (rect.Height < 0)
            {
                // A negative height mirrors the rectangle top to bottom. For example, TopLeft 225
                // + 270 = 495 wraps to 135 (BottomLeft), TopRight 315 + 90 = 405 wraps to 45, and
                // Top 270 + 180 = 450 wraps to 90.
                switch (anchorPos)
                {
                    case AnchorPosition.Rectangle_Right:
                    case AnchorPosition.Rectangle_Left:
                        break;
                    case AnchorPosition.Rectangle_Top:
                    case AnchorPosition.Rectangle_Bottom:
                        angle += 180;
                        break;
                    case AnchorPosition.Rectangle_TopLeft:
                    case AnchorPosition.Rectangle_BottomRight:
                        angle += 270;
                        break;
                    case AnchorPosition.Rectangle_TopRight:
                    case AnchorPosition.Rectangle_BottomLeft:
                        angle += 90;
                        break;
                    default:
                        throw new System.NotImplementedException("Other anchor position isn't processed!");
                }
            }
            // Brings the sums above back into the 0–360 range.
            angle %= 360;
            return angle;
        }
        /// <summary> 获得在横向矩形中的角度：小于360 </summary>
        static private float CalAngleInHorizontalRectangle(AnchorPosition anchorPos, RectangleF rect)
        {
            // Rectangle.Ceiling rounds each of X, Y, Width and Height up to an integer, and only
            // the signs of Width and Height are used. A width of -0.5 rounds to 0, so it is
            // treated as not flipped.
            return CalAngleInHorizontalRectangle( anchorPos, Rectangle.Ceiling( rect ));
        }
    }
}
