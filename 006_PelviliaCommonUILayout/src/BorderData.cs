/*
 * Extends the control data with the edge or center slot it should fill in a BorderLayout, plus two
 * flags that decide who owns the corners where edges meet. BorderLayout reads Position when the
 * data is added to pick a slot, and reads the corner flags on every layout pass and preferred-size
 * calculation.
 */
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    public class BorderData : AbstractData
    {
        /// <summary>
        /// The defaults are the Center slot, with both corners claimed.
        /// </summary>
        BorderLayoutPosition _position = BorderLayoutPosition.Center;

        bool _leftOrTopCorner = true;

        bool _rightOrBottomCorner = true;

        /// <summary>
        /// Constructs a control data.
        /// </summary>
        public BorderData(Control control, BorderLayoutPosition position)
        {
            // WidthHint and HeightHint are still -1 here, so this constructor leaves both hints
            // unset.
            Initialize(control, position, WidthHint, HeightHint);
        }

        /// <summary>
        /// Constructs a control data.
        /// </summary>
        public BorderData(Control control, BorderLayoutPosition position,
            int widthHint, int heightHint)
        {
            Initialize(control, position, widthHint, heightHint);
        }

        private void Initialize(Control control, BorderLayoutPosition position,
            int widthHint, int heightHint)
        {
            Control = control;
            Position = position;
            WidthHint = widthHint;
            HeightHint = heightHint;
        }

        public BorderLayoutPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                if (_position != value)
                {
                    _position = value;
                }
            }
        }

        /// <summary>
        /// For top or bottom data, true lets the control stretch over the left column. For left or
        /// right data, true lets it reach the top edge, but only if the top data does not claim
        /// that same corner, because a claim by the top or bottom data wins.
        /// </summary>
        public bool LeftOrTopCorner
        {
            get
            {
                return _leftOrTopCorner;
            }
            set
            {
                if (_leftOrTopCorner != value)
                {
                    _leftOrTopCorner = value;
                }
            }
        }

        public bool RightOrBottomCorner
        {
            get
            {
                return _rightOrBottomCorner;
            }
            set
            {
                if (_rightOrBottomCorner != value)
                {
                    _rightOrBottomCorner = value;
                }
            }
        }

    }
}
