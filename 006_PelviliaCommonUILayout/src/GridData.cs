namespace Pelvilia.Common.UI.Layout
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Control layout data. Sets the control layout data of a receiving control. 
    /// <para>Also used primarily to store layout data in the <see cref="GridLayout"/> 
    /// </para>
    /// </summary>
    public sealed class GridData : AbstractData
    {
        /// <summary>
        /// Leaves the alignment, span and grab defaults from the field initializers and no control.
        /// </summary>
        internal GridData()
        { }

        /// <summary>
        /// Constructs a new instance of this class given the control.
        /// <para>the default values are as follows... VerticalAlignment = GridLayoutVAlignment.Center, 
        /// width hint = height hint = -1, 
        /// horizontalIndent = 0, horizontalSpan = 1, verticalSpan = 1, 
        /// grabExcessHorizontalSpace = false, grabExcessVerticalSpace = false.
        /// </para>
        /// </summary>
        /// <param name="control">the control for this data</param>
        public GridData(Control control)
            : this(control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false, 1, 1)
        { }

        /// <summary>
        /// Constructs a new instance of this class given the horizontal alignment.
        /// <para>width hint = height hint = -1, horizontalIndent = 0, horizontalSpan = 1, verticalSpan = 1,
        /// grabExcessHorizontalSpace = false, grabExcessVerticalSpace = false
        /// </para>
        /// </summary>
        /// <param name="control">the control for this data</param>
        /// <param name="horizontalAlignment">horizontalAlignment how control will be positioned horizontally within a cell, one of GridLayoutHAlignment.Left, GridLayoutHAlignment.Right, GridLayoutHAlignment.Center, or GridLayoutHAlignment.Fill</param>
        /// <param name="verticalAlignment">how control will be positioned vertically within a cell, one of GridLayoutVAlignment.Top, GridLayoutVAlignment.Bottom, GridLayoutVAlignment.Center, or GridLayoutVAlignment.Fill</param>
        public GridData(Control control, GridLayoutHAlignment horizontalAlignment, GridLayoutVAlignment verticalAlignment)
            : this(control, horizontalAlignment, verticalAlignment, false, false, 1, 1)
        { }

        /// <summary>
        /// Constructs a new instance of this class given the alignment, and grab excess space flags.
        /// <para>width hint = height hint = -1, horizontalIndent = 0, horizontalSpan = 1, verticalSpan = 1.
        /// </para>
        /// </summary>
        /// <param name="control">the control for this data</param>
        /// <param name="horizontalAlignment">how control will be positioned horizontally within a cell, one of GridLayoutHAlignment.Left, GridLayoutHAlignment.Right, GridLayoutHAlignment.Center, or GridLayoutHAlignment.Fill</param>
        /// <param name="verticalAlignment">how control will be positioned vertically within a cell, one of GridLayoutVAlignment.Top, GridLayoutVAlignment.Bottom, GridLayoutVAlignment.Center, or GridLayoutVAlignment.Fill</param>
        /// <param name="grabExcessHorizontalSpace">whether cell will be made wide enough to fit the remaining horizontal space</param>
        /// <param name="grabExcessVerticalSpace">whether cell will be made high enough to fit the remaining vertical space</param>
        public GridData(Control control, GridLayoutHAlignment horizontalAlignment, GridLayoutVAlignment verticalAlignment,
            bool grabExcessHorizontalSpace, bool grabExcessVerticalSpace)
            : this(control, horizontalAlignment, verticalAlignment, grabExcessHorizontalSpace, grabExcessVerticalSpace, 1, 1)
        { }


        /// <summary>
        /// Constructs a new instance of this class given the alignment, grab excess space, horizontal span, and vertical span.
        /// <para>width hint = height hint = -1, horizontalIndent = 0.
        /// </para>
        /// </summary>
        /// <param name="control">the control for this data</param>
        /// <param name="horizontalAlignment">how control will be positioned horizontally within a cell, one of GridLayoutHAlignment.Left, GridLayoutHAlignment.Right, GridLayoutHAlignment.Center, or GridLayoutHAlignment.Fill</param>
        /// <param name="verticalAlignment">how control will be positioned vertically within a cell, one of GridLayoutVAlignment.Top, GridLayoutVAlignment.Bottom, GridLayoutVAlignment.Center, or GridLayoutVAlignment.Fill</param>
        /// <param name="grabExcessHorizontalSpace">whether cell will be made wide enough to fit the remaining horizontal space</param>
        /// <param name="grabExcessVerticalSpace">whether cell will be made high enough to fit the remaining vertical space</param>
        /// <param name="horizontalSpan">the number of column cells that the control will take up</param>
        /// <param name="verticalSpan">the number of row cells that the control will take up (1 when left out)</param>
        public GridData(Control control, GridLayoutHAlignment horizontalAlignment, GridLayoutVAlignment verticalAlignment, bool grabExcessHorizontalSpace, bool grabExcessVerticalSpace, int horizontalSpan, int verticalSpan = 1)
        {
            Control = control;
            GridLayoutHAlignment = horizontalAlignment;
            GridLayoutVAlignment = verticalAlignment;
            GrabExcessHorizontalSpace = grabExcessHorizontalSpace;
            GrabExcessVerticalSpace = grabExcessVerticalSpace;
            HorizontalSpan = horizontalSpan;
            VerticalSpan = verticalSpan;
        }


        /// <summary>
        /// Constructs a new instance of GridData according to the parameters.
        /// </summary>
        /// <remarks>
        /// This method does not initialize other properties.
        /// </remarks>
        public GridData(Control control, int widthHint, int heightHint)
        {
            // Other fields keep their initializer defaults: left and centre alignment, spans 1, no
            // grabbing.
            Control = control;
            WidthHint = widthHint;
            HeightHint = heightHint;
        }


        /// <summary>
        /// Gets or sets the control layout data for the control.
        /// </summary>
        /// <param name="gridLayoutHAlignment">how the control should be aligned horizontally in the GridLayout, one of GridLayoutHAlignment.Left, GridLayoutHAlignment.Right, GridLayoutHAlignment.Center, or GridLayoutHAlignment.Fill</param>
        public GridLayoutHAlignment GridLayoutHAlignment = GridLayoutHAlignment.Left;

        /// <summary>
        /// Sets the control layout data for the control.
        /// </summary>
        /// <param name="verticalAlignment">how the control is aligned vertically in the grid, one of GridLayoutVAlignment.Top, GridLayoutVAlignment.Bottom, GridLayoutVAlignment.Center, or GridLayoutVAlignment.Fill</param>
        public GridLayoutVAlignment GridLayoutVAlignment = GridLayoutVAlignment.Center;

        /// <summary>
        /// Sets the control layout data for the control.
        /// </summary>
        /// <param name="horizontalIndent">the number of right, left hit tents to be used when the width of the control is less than the width of the cell</param>
        public int HorizontalIndent;

        /// <summary>
        /// Sets the control layout data for the control.
        /// </summary>
        /// <param name="horizontalSpan">the number of cells horizontally that the control should cross</param>
        public int HorizontalSpan = 1;

        /// <summary>
        /// Sets the control layout data for the control.
        /// </summary>
        /// <param name="grabExcessHorizontalSpace">if true, attempt to use available horizontal space, even if the parent is currently too small to accommodate the sum of its children's preferred widths</param>
        public bool GrabExcessHorizontalSpace;

        /// <summary>
        /// Sets the control layout data for the control.
        /// </summary>
        /// <param name="grabExcessVerticalSpace">if true, attempt to use additional vector space, even if the parent is currently too small to accommodate the sum of its children's preferred heights</param>
        public bool GrabExcessVerticalSpace;

        /// <summary>
        /// Sets the control layout data for the control.
        /// <para>Note that overlapping controls cannot be attempted.
        /// </para>
        /// </summary>
        /// <param name="verticalSpan">the number of cells vertically that the control should cross</param>
        public int VerticalSpan = 1;

        /// <summary>
        /// Spacer data is marked by IsItemData being false; IsSpacerData is just its negation.
        /// </summary>
        private int childIndex;
        private bool isItemData = true;

        internal bool IsItemData
        {
            get => this.isItemData;
            set
            {
                if (this.isItemData != value)
                {
                    this.isItemData = value;
                }
            }
        }

        internal bool IsSpacerData()
        {
            return !this.isItemData;
        }

        internal int ChildIndex
        {
            get => this.childIndex;
            set
            {
                if (this.childIndex != value)
                {
                    this.childIndex = value;
                }
            }
        }
    }
}
