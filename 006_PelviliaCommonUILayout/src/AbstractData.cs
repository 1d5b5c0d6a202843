/*
 * Holds the layout settings for one child control: the control, the width and height taken from it
 * when it is assigned, and optional width and height hints. ControlWidth and ControlHeight pick
 * the size a layout should use. A hint of 0 or more wins; otherwise the stored original size is
 * used; with no control the size is 0. The Layout property ties the data to an AbstractLayout: it
 * calls RemoveData on the old layout and AddData on the new one, so the layout's own records stay
 * in step with this property.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.Layout
{
    public abstract class AbstractData
    {
        /// <summary>
        /// Set only through the Control setter, from the control's height or to 0; negative values
        /// are dropped by the private setter.
        /// </summary>
        int _originalHeight;

        int _originalWidth;

        Control _control;

        AbstractLayout _layout;

        /// <summary>
        /// A value of -1 means no hint. Any value of 0 or more, zero included, replaces the
        /// original width in ControlWidth.
        /// </summary>
        int _widthHint = -1;

        public int _heightHint = -1;

        protected AbstractData()
        { }

        /// <summary>
        /// Constructs a control data with the specified parameters.
        /// </summary>
        protected AbstractData(Control control)
        {
            // WidthHint and HeightHint still hold their -1 defaults at this point, so this
            // constructor leaves both hints unset.
            Initialize(control, WidthHint, HeightHint);
        }

        /// <summary>
        /// Constructs a control data with the specified parameters.
        /// </summary>
        protected AbstractData(Control control, int widthHint, int heightHint)
        {
            Initialize(control, widthHint, heightHint);
        }


        protected void Initialize(Control control, int widthHint, int heightHint)
        {
            // Control is assigned first so that the control's current size is stored as the
            // original width and height before the hints are applied.
            Control = control;
            WidthHint = widthHint;
            HeightHint = heightHint;
        }

        /// <summary>
        /// Gets the original height of this control data. This can be same as the height of control. 
        /// </summary>
        public int OriginalHeight
        {
            get
            {
                return _originalHeight;
            }
            private set
            {

                // A negative height is dropped and the previous value is kept.
                if (value < 0)
                {
                    return;
                }

                if (_originalHeight != value)
                {
                    _originalHeight = value;
                }
            }
        }

        /// <summary>
        /// Gets the original width of this control data  This can be same as the width of control. 
        /// </summary>
        public int OriginalWidth
        {
            get
            {
                return _originalWidth;
            }
            private set
            {
                if (value < 0)
                {
                    return;
                }

                if (_originalWidth != value)
                {
                    _originalWidth = value;
                }
            }
        }


        public Control Control
        {
            get
            {
                return _control;
            }
            set
            {
                // The original size is captured only when a different control is assigned.
                // Resizing the same control later does not update OriginalWidth or OriginalHeight.
                if (_control != value)
                {
                    _control = value;

                    if (_control != null)
                    {
                        OriginalWidth = _control.Width;
                        OriginalHeight = _control.Height;
                    }
                    else
                    {
                        // With no control, the original size is reset to 0 by 0.
                        OriginalWidth = 0;
                        OriginalHeight = 0;
                    }
                }
            }
        }

        public AbstractLayout Layout
        {
            get
            {
                return _layout;
            }
            set
            {
                // Assigning the layout the data already has does nothing. Otherwise the data is
                // first taken out of the old layout, which may also remove its control from the
                // old container, and then handed to the new layout's AddData.
                if (_layout != value)
                {
                    if (_layout != null)
                    {
                        _layout.RemoveData(this);
                    }

                    _layout = value;

                    if (_layout != null)
                    {
                        value.AddData(this);
                    }
                }
            }
        }

        internal int ControlWidth
        {
            get
            {
                // Example: for a control 120 wide, WidthHint -1 gives 120 (OriginalWidth) and
                // WidthHint 80 gives 80. With no control the result is 0 whatever the hint is.
                if (Control == null)
                {
                    return 0;
                }
                else
                {
                    if (WidthHint >= 0)
                    {
                        return WidthHint;
                    }
                    else
                    {
                        return OriginalWidth;
                    }
                }
            }
        }

        internal int ControlHeight
        {
            get
            {
                if (Control == null)
                {
                    return 0;
                }
                else
                {
                    if (HeightHint >= 0)
                    {
                        return HeightHint;
                    }
                    else
                    {
                        return OriginalHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same two values as ControlWidth and ControlHeight, packed into a Size.
        /// </summary>
        internal Size ComputeControlSize()
        {
            return new Size(ControlWidth, ControlHeight);
        }

        internal void ComputeControlSize(out int width, out int height)
        {
            width = ControlWidth;
            height = ControlHeight;
        }

        public int WidthHint
        {
            get
            {
                return _widthHint;
            }
            set
            {
                if (value != _widthHint)
                {
                    _widthHint = value;
                }
            }
        }

        public int HeightHint
        {
            get
            {
                return _heightHint;
            }

            set
            {
                if (_heightHint != value)
                {
                    _heightHint = value;
                }
            }
        }

    }
}
