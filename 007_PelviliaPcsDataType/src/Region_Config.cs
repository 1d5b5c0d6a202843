/*
 * Describes a rectangle in millimetres by its top-left corner, width and height. Two rectangles
 * are compared with a small tolerance instead of exact float equality.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Pelvilia.Pcs.DataType
{
    // 表示一个场区域
    public class Region_Config
    {
        private float _xStart_mm;
        private float _yStart_mm;
        private float _width_mm;
        private float _height_mm;

        /// <summary>
        /// Equal only when the other object is a Region_Config and each of the four values differs
        /// by less than 0.01 mm. Null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Region_Config other = obj as Region_Config;
            if (other == null)
            {
                return false;
            }
            // A difference of 0.01 or more counts as different: 10.000 against 10.005 passes, and
            // 10.00 against 10.02 fails.
            if (Math.Abs(XStart_mm - other.XStart_mm) >= 0.01f)
            {
                return false;
            }
            if (Math.Abs(YStart_mm - other.YStart_mm) >= 0.01f)
            {
                return false;
            }
            if (Math.Abs(Width_mm - other.Width_mm) >= 0.01f)
            {
                return false;
            }
            if (Math.Abs(Height_mm - other.Height_mm) >= 0.01f)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashing uses the inherited default, not the four dimensions compared by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region [....Public成员....]
        // 区域的左上角顶点的位置X，单位mm
        public float XStart_mm
        {
            get
            {
                return _xStart_mm;
            }
            set
            {
                _xStart_mm = value;
            }
        }

        // 区域的左上角顶点的位置Y，单位mm
        public float YStart_mm
        {
            get
            {
                return _yStart_mm;
            }
            set
            {
                _yStart_mm = value;
            }
        }

        // 区域的宽度，单位mm
        public float Width_mm
        {
            get
            {
                return _width_mm;
            }
            set
            {
                _width_mm = value;
            }
        }

        // 区域的高度，单位mm
        public float Height_mm
        {
            get
            {
                return _height_mm;
            }
            set
            {
                _height_mm = value;
            }
        }

        /// <summary>
        /// Built fresh on each read from Width_mm and Height_mm. It has no setter, so resize
        /// through those two properties.
        /// </summary>
        public SizeF Size_mm
        {
            get
            {
                return new SizeF(Width_mm, Height_mm);
            }
        }

        #endregion [....Public成员....]
    }
}
