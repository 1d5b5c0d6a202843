/*
 * Arranges a container's child controls in flowing lines, left to right in horizontal mode or top
 * to bottom in vertical mode, and starts a new line when a child would cross the far margin and
 * Wrap is set. Layout runs a fixed sequence: it caches the largest child size, the display
 * rectangle and fresh wraps and bounds arrays, then places each child relative to the margins. It
 * then optionally justifies, fills or aligns each line, shifts everything by the display
 * rectangle's origin and finally assigns the bounds to the controls. The wraps array carries the
 * line breaks between passes: a nonzero entry marks the last child of a line and holds that line's
 * cross-axis size. The preferred container size properties instead assume one unwrapped line of
 * the children's original sizes.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.Layout
{
    public sealed class RowLayout : AbstractLayout
    {
        /// <summary>
        /// Largest width and height over all children's computed sizes; refreshed at the start of
        /// each layout and used as the uniform child size when UsePreferredSize is false.
        /// </summary>
        private int maxChildWidth;
        private int maxChildHeight;
        /// <summary>
        /// Snapshot of the container's DisplayRectangle taken per layout; its size limits wrapping
        /// and its location is the final offset added to every child.
        /// </summary>
        private Rectangle displayRect;
        /// <summary>
        /// One entry per child: a nonzero value marks the last child of a line (or column) and
        /// stores that line's height (or the column's width); all other entries stay zero.
        /// </summary>
        private int[] wraps;
        /// <summary>
        /// Computed rectangle per child in DataArray order, first relative to the margins, then
        /// shifted into container coordinates before Layout assigns them.
        /// </summary>
        private Rectangle[] bounds;
        private int _wrappedCount = 0;
        private Orientation _rowLayoutType;
        private RowLayoutAlignment _rowLayoutAlignment;
        private bool _fill;
        private bool _justify;
        /// <summary>
        /// Defaults give wrapping on and per-child sizes, so a new layout flows children at their
        /// own sizes.
        /// </summary>
        private bool _wrap = true;
        private bool _usePreferredSize = true;

        private RowLayout(Control container)
            : base(container)
        {

        }

        /// <summary>
        /// Fill and Justify start false and RowLayoutAlignment starts at Beginning, the enum's zero
        /// value, so only the orientation is chosen here.
        /// </summary>
        public RowLayout(Control container, Orientation rowLayoutType)
            : base(container)
        {
            this.RowLayoutType = rowLayoutType;
        }

        /// <summary>
        /// Takes the width and height maxima independently, so children of 40x10 and 20x30 give
        /// 40x30; with no data the result is 0 by 0. Every data entry must be RowData or the cast
        /// throws.
        /// </summary>
        private Size GetMaximumControlSize()
        {
            Size maxSize = new Size(0,0);
            foreach (AbstractData data in this.DataArray)
            {
                Size childSize = ((RowData)data).ComputeControlSize();
                maxSize.Width = Math.Max(maxSize.Width, childSize.Width);
                maxSize.Height = Math.Max(maxSize.Height, childSize.Height);
            }

            return maxSize;
        }

        private void GetMaximumControlSize(out int maxWidth, out int maxHeight)
        {
            Size maxSize = GetMaximumControlSize();
            maxWidth = maxSize.Width;
            maxHeight = maxSize.Height;

        }
        /// <summary>
        /// Must run before any placement pass, since GetActualChildSize and the starting line size
        /// read these fields when UsePreferredSize is false.
        /// </summary>
        private void ComputeMaximumChildSize()
        {
            GetMaximumControlSize(out maxChildWidth, out maxChildHeight);
        }
        /// <summary>
        /// With UsePreferredSize each child keeps its own computed size; otherwise every child gets
        /// the shared maximum, so all cells in the flow are equal.
        /// </summary>
        private Size GetActualChildSize(RowData data)
        {
            Size actualSize;
            if (UsePreferredSize)
            {
                actualSize = data.ComputeControlSize();
            }
            else
            {
                actualSize = new Size(maxChildWidth, maxChildHeight);
            }

            return actualSize;
        }

        /// <summary>
        /// Places children left to right from the top-left margin corner, Spacing.Width apart, and
        /// returns in maxX the furthest right edge reached. Example with display width 100, margins
        /// 5, spacing 4 and widths 40, 40, 40: the first goes at x 5, the second at 49 and ends at
        /// 89 (within 95), and the third would end at 133, so it wraps to x 5 on the next line and
        /// WrappedCount becomes 2.
        /// </summary>
        private void CalBasicRelativeChildrenBounds_Horizontal(out int maxX)
        {
            maxX = 0;
            WrappedCount = 1;
            
            int x = Margins.Left;
            int y = Margins.Top;
            
            // With uniform sizes every line is exactly maxChildHeight tall, so the line-height
            // tracker starts there and is never reset.
            int curMaxChildHeight = (UsePreferredSize ? 0 : maxChildHeight);

            for (int i = 0; i < this.ChildControlCount; i++)
            {
                if (i > 0)
                {
                    x += Spacing.Width;
                }

                Size actualSize = GetActualChildSize((RowData)DataArray[i]);

                if (this.Wrap)
                {
                    // The first child never wraps, even when wider than the display, so the first
                    // line is never empty.
                    if (i != 0
                        && x + actualSize.Width > displayRect.Width - Margins.Right)
                    {
                        WrappedCount++;

                        // The line height is recorded only when an adjustment pass will read
                        // wraps; otherwise the entry stays zero.
                        if (this.Justify || this.Fill
                            || this.RowLayoutAlignment == RowLayoutAlignment.Center
                            || this.RowLayoutAlignment == RowLayoutAlignment.End)
                        {
                            wraps[i - 1] = curMaxChildHeight;
                        }

                        x = Margins.Left;
                        // The next line starts below the tallest child of the finished line plus
                        // the vertical spacing.
                        y += Spacing.Height + curMaxChildHeight;
                        if (this.UsePreferredSize)
                        {
                            curMaxChildHeight = 0;
                        }
                    }
                }

                // With uniform sizes and no fill or alignment, the tracker already equals
                // maxChildHeight, so skipping the update changes nothing.
                if (this.UsePreferredSize || this.Fill
                    || this.RowLayoutAlignment == RowLayoutAlignment.Center
                    || this.RowLayoutAlignment == RowLayoutAlignment.End)
                {
                    curMaxChildHeight = Math.Max(curMaxChildHeight, actualSize.Height);
                }

                bounds[i] = new Rectangle(x, y, actualSize.Width, actualSize.Height);
                x += actualSize.Width;

                maxX = Math.Max(maxX, x);
            }

            // Closes the last line; this index needs at least one child, which Layout ensures by
            // returning early on empty data.
            wraps[this.ChildControlCount - 1] = curMaxChildHeight;

            // Keeps maxX at least at the left margin; the right margin is added only for a single
            // line, because only the no-wrap adjustment uses maxX.
            maxX = Math.Max(this.Margins.Left, maxX);
            if (this.WrappedCount <= 1)
            {
                maxX = maxX + this.Margins.Right;
            }
        }

        /// <summary>
        /// Walks wraps to find each line as the run from firstIndex to the next nonzero entry, then
        /// applies justify, fill and center or end alignment to that line alone.
        /// </summary>
        private void AdjustChildrenBoundsByWrapped_Horizontal()
        {
            int length = this.bounds.Length;
            int firstIndex = 0;

            for (int i = 0; i < length; i++)
            {
                if (wraps[i] != 0)
                {
                    int rowCount = i - firstIndex + 1;

                    int incX = 0;
                    int juXOffset = 0;

                    if (this.Justify)
                    {
                        // Counts each child's width plus one spacing; margins are not included.
                        int exceptSpace = 0;
                        for (int k = firstIndex; k <= i; k++)
                        {
                            exceptSpace += this.bounds[k].Width + Spacing.Width;
                        }
                        // Free space is split into rowCount + 1 equal gaps, with half the leftover
                        // pixels added in front, and both are clamped to 0 on overflow. Example:
                        // display width 100, spacing 4, two children 30 wide give exceptSpace 68,
                        // free space 32, incX 10 and remainder 2, so juXOffset is 1 and the
                        // children move right by 11 and 21.
                        incX = Math.Max(0, (this.displayRect.Width - exceptSpace) / (rowCount + 1));
                        juXOffset = Math.Max(0, (this.displayRect.Width - exceptSpace) % (rowCount + 1) / 2);
                    }
                    for (int index = firstIndex; index <= i; index++)
                    {
                        if (this.Justify)
                        {
                            // The k-th child of the line moves k gaps right, on top of its flow
                            // position, which already includes spacing.
                            bounds[index].X += incX * (index - firstIndex + 1) + juXOffset;
                        }
                        if (this.Fill)
                        {
                            // Fill makes every child of the line as tall as the line's tallest
                            // child.
                            bounds[index].Height = wraps[i];
                        }
                    }
                    // Alignment runs after justify and moves the line as a block, so justified
                    // gaps are kept.
                    if (this.RowLayoutAlignment == RowLayoutAlignment.Center
                        || this.RowLayoutAlignment == RowLayoutAlignment.End)
                    {
                        int area = this.displayRect.Width - this.Margins.Left - this.Margins.Right;
                        int actRowWidth = this.bounds[i].Left + this.bounds[i].Width - this.bounds[firstIndex].Left;
                        int xOffset = 0;

                        if (this.RowLayoutAlignment == RowLayoutAlignment.Center)
                        {
                            // Center puts the line's left edge at Margins.Left + (area - line
                            // width) / 2. Example: display width 100, margins 5, line from 5 to
                            // 45: area 90, width 40, offset 25, so the line spans 30 to 70,
                            // centred on 50.
                            xOffset = (area - actRowWidth) / 2 - this.bounds[firstIndex].Left + this.Margins.Left;
                        }
                        else
                        {
                            // End puts the line's right edge at displayRect.Width - Margins.Right.
                            xOffset = area - actRowWidth - this.bounds[firstIndex].Left + this.Margins.Left;
                        }

                        for (int j = firstIndex; j <= i; j++)
                        {
                            this.bounds[j].X += xOffset;
                        }
                    }

                    firstIndex = i + 1;
                }
            }
        }

        /// <summary>
        /// Adjusts the single line; actRowWidth holds the child count here, and maxX already
        /// includes both margins, so displayRect.Width - maxX is the leftover width.
        /// </summary>
        private void AdjustChildrenBoundsByNoneWrapped_Horizontal(int maxX)
        {
            int actRowWidth = this.bounds.Length;

            int incX = 0;
            if (actRowWidth + 1 != 0)
            {
                // Example: display width 100, margins 5, two children 30 wide with spacing 4 give
                // maxX 74 and free space 26, so three gaps of 8 with remainder 2 shift the
                // children by 9 and 17. When children overflow, the free space is negative and
                // both values clamp to 0.
                incX = Math.Max(0, (this.displayRect.Width - maxX) / (actRowWidth + 1));
            }
            int juXOffset = Math.Max(0, (this.displayRect.Width - maxX) % (actRowWidth + 1) / 2);
            for (int index = 0; index < actRowWidth; index++)
            {
                if (this.Justify)
                {
                    bounds[index].X += incX * (index + 1) + juXOffset;
                }
                if (this.Fill)
                {
                    // The single line's height sits in the last entry of wraps.
                    bounds[index].Height = wraps[actRowWidth - 1];
                }
            }

            if (this.RowLayoutAlignment == RowLayoutAlignment.Center
                || this.RowLayoutAlignment == RowLayoutAlignment.End)
            {
                int area = this.displayRect.Width - this.Margins.Left - this.Margins.Right;
                // Line width runs from the first child's left edge to the last child's right edge,
                // after any justify shift; the same center and end formulas as the wrapped case
                // then apply.
                int contentRight = this.bounds[actRowWidth - 1].Right;
                int contentLeft = this.bounds[0].Left;
                int maxRowWidth = contentRight - contentLeft;
                int offsetX = 0;

                if (this.RowLayoutAlignment == RowLayoutAlignment.Center)
                {
                    offsetX = (area - maxRowWidth) / 2 - (contentLeft - this.Margins.Left);
                }
                else
                {
                    offsetX = area - maxRowWidth - (contentLeft - this.Margins.Left);
                }

                for (int index = 0; index < actRowWidth; index++)
                {
                    bounds[index].X += offsetX;
                }
            }
        }

        /// <summary>
        /// Skips the second pass when no option needs it; line sizes in wraps are recorded only
        /// under the same condition.
        /// </summary>
        private void AdjustRelativeChildrenBounds_Horizontal(int maxX)
        {
            bool needAdjust = (this.Justify || this.Fill
                    || this.RowLayoutAlignment == RowLayoutAlignment.Center
                    || this.RowLayoutAlignment == RowLayoutAlignment.End);
            if (needAdjust == false)
            {
                return;
            }

            if (this.WrappedCount <= 1)
            {
                AdjustChildrenBoundsByNoneWrapped_Horizontal(maxX);
            }
            else
            {
                AdjustChildrenBoundsByWrapped_Horizontal();
            }
        }

        public override void Layout(bool flushCache)
        {
            // Empty data returns before any arrays are built, since the placement passes index the
            // last element.
            if (this.DataArray.Count <= 0)
            {
                return;
            }

            // All bounds are computed first and only then assigned, so each control's Bounds is
            // set once per call.
            this.CalActualChildrenBound();
            int Count = this.DataArray.Count;

            for (int i = 0; i < Count; i++)
            {
                ((RowData)this.DataArray[i]).Control.Bounds = bounds[i];
            }
        }

        private void CalActualChildrenBound()
        {
            // Refreshes cached sizes and arrays before placing, so the pass reflects the current
            // children and display rectangle.
            this.InitializeCachedInformation();

            if (this.RowLayoutType == Orientation.Horizontal)
            {
                this.CalActualChildrenBound_Horizontal();
            }
            else
            {
                this.CalActualChildrenBound_Vertical();
            }
        }

        private void CalActualChildrenBound_Horizontal()
        {
            this.CalRelativeChildrenBounds_Horizontal();
            int Count = this.DataArray.Count;
            for (int i = 0; i < Count; i++)
            {
                // Converts margin-relative positions to container coordinates by adding the
                // display rectangle's origin.
                bounds[i].Offset(displayRect.Location);
            }
        }

        private void CalActualChildrenBound_Vertical()
        {
            this.CalRelativeChildrenBounds_Vertical();
            int Count = this.DataArray.Count;
            for (int i = 0; i < Count; i++)
            {
                // Same origin shift as the horizontal path.
                bounds[i].Offset(displayRect.Location);
            }
        }
        /// <summary>
        /// Allocates arrays sized to DataArray on every call, so wraps starts all zero and line
        /// marks from an earlier layout cannot carry over.
        /// </summary>
        private void InitializeCachedInformation()
        {
            this.ComputeMaximumChildSize();
            this.displayRect = this.Container.DisplayRectangle;
            this.wraps = new int[this.DataArray.Count];
            Array.Clear(this.wraps, 0, this.wraps.Length);

            this.bounds = new Rectangle[this.DataArray.Count];
            Array.Clear(this.bounds, 0, this.bounds.Length);
        }

        private void CalRelativeChildrenBounds_Horizontal()
        {
            // Placement must finish before adjustment, which reads the line marks and maxX that
            // placement produces.
            int maxX = 0;
            this.CalBasicRelativeChildrenBounds_Horizontal(out maxX);
            this.AdjustRelativeChildrenBounds_Horizontal(maxX);
        }

        private void CalRelativeChildrenBounds_Vertical()
        {
            int maxY = 0;
            this.CalRelativeBasicChildrenBounds_Vertical(out maxY);
            this.AdjustRelativeChildrenBounds_Vertical(maxY);
        }

        /// <summary>
        /// Applies the horizontal wrapped pass to columns: wraps marks each column's last child and
        /// stores the column width, justify spreads free height, fill sets widths, and alignment
        /// moves each column up or down as a block.
        /// </summary>
        private void AdjustChildrenBoundsByWrapped_Vertical()
        {
            int actColCount = this.bounds.Length;
            int firstIndex = 0;

            for (int i = 0; i < actColCount; i++)
            {
                if (wraps[i] != 0)
                {
                    int colCount = i - firstIndex + 1;
                    int incY = 0;
                    int juYOffset = 0;

                    if (Justify)
                    {
                        int exceptSpace = 0;
                        for (int k = firstIndex; k <= i; k++)
                        {
                            exceptSpace += this.bounds[k].Height + this.Spacing.Height;
                        }
                        if (colCount + 1 != 0)
                        {
                            // Example: display height 120, spacing 4, three children 20 tall in
                            // one column give exceptSpace 72 and free space 48, so four gaps of 12
                            // with no remainder move them down by 12, 24 and 36.
                            incY = Math.Max(0, (displayRect.Height - exceptSpace) / (colCount + 1));
                        }
                        juYOffset = Math.Max(0, (displayRect.Height - exceptSpace) % (colCount + 1) / 2);
                    }
                    for (int index = firstIndex; index <= i; index++)
                    {
                        if (Justify)
                        {
                            bounds[index].Y += incY * (index - firstIndex + 1) + juYOffset;
                        }
                        if (Fill)
                        {
                            bounds[index].Width = wraps[i];
                        }
                    }

                    if (this.RowLayoutAlignment == RowLayoutAlignment.Center
                        || this.RowLayoutAlignment == RowLayoutAlignment.End)
                    {
                        int area = this.displayRect.Height - this.Margins.Top - this.Margins.Bottom;
                        int actColHeight = this.bounds[i].Bottom - this.bounds[firstIndex].Top;
                        int yOffset = 0;

                        if (this.RowLayoutAlignment == RowLayoutAlignment.Center)
                        {
                            // Center puts the column's top at Margins.Top + (area - column height)
                            // / 2; End puts its bottom at displayRect.Height - Margins.Bottom.
                            yOffset = (area - actColHeight) / 2 - this.bounds[firstIndex].Top + this.Margins.Top;
                        }
                        else
                        {
                            yOffset = area - actColHeight - this.bounds[firstIndex].Top + this.Margins.Top;
                        }

                        for (int j = firstIndex; j <= i; j++)
                        {
                            this.bounds[j].Y += yOffset;
                        }
                    }

                    firstIndex = i + 1;

                }
            }
        }

        /// <summary>
        /// Single-column case; maxY includes both margins, so displayRect.Height - maxY is the
        /// leftover height, clamped to 0 when the children overflow.
        /// </summary>
        private void AdjustChildrenBoundsByNoneWrapped_Vertical(int maxY)
        {
            int actColCount = this.bounds.Length;

            int incY = 0;
            if (actColCount + 1 != 0)
            {
                incY = Math.Max(0, (displayRect.Height - maxY) / (actColCount + 1));
            }
            int juYOffset = Math.Max(0, (displayRect.Height - maxY) % (actColCount + 1) / 2);
            for (int index = 0; index < actColCount; index++)
            {
                if (Justify)
                {
                    bounds[index].Y += incY * (index + 1) + juYOffset;
                }
                if (Fill)
                {
                    // Fill widens each child to the column's widest child, stored in the last
                    // entry of wraps.
                    bounds[index].Width = wraps[actColCount - 1];
                }
            }
            if (this.RowLayoutAlignment == RowLayoutAlignment.Center
                || this.RowLayoutAlignment == RowLayoutAlignment.End)
            {
                // Column height spans from the first child's top to the last child's bottom, after
                // any justify shift.
                int area = displayRect.Height - this.Margins.Top - this.Margins.Bottom;
                int contentBottom = this.bounds[actColCount - 1].Bottom;
                int contentTop = this.bounds[0].Top;
                int maxColHeight = contentBottom - contentTop;
                int offsetY = 0;

                if (this.RowLayoutAlignment == RowLayoutAlignment.Center)
                {
                    offsetY = (area - maxColHeight) / 2 - (contentTop - this.Margins.Top);
                }
                else
                {
                    offsetY = area - maxColHeight - (contentTop - this.Margins.Top);
                }

                for (int index = 0; index < actColCount; index++)
                {
                    bounds[index].Y += offsetY;
                }
            }


        }

        private void AdjustRelativeChildrenBounds_Vertical(int maxY)
        {
            // Nothing to do unless justify, fill, center or end is requested, as in the horizontal
            // check.
            bool needAdjust = (this.Justify || this.Fill
                    || this.RowLayoutAlignment == RowLayoutAlignment.Center
                    || this.RowLayoutAlignment == RowLayoutAlignment.End);
            if (needAdjust == false)
            {
                return;
            }

            if (this.WrappedCount <= 1)
            {
                AdjustChildrenBoundsByNoneWrapped_Vertical(maxY);
            }
            else
            {
                AdjustChildrenBoundsByWrapped_Vertical();
            }
        }

        /// <summary>
        /// Places children top to bottom from the top-left margin corner, Spacing.Height apart, and
        /// starts a new column when a child would cross displayRect.Height - Margins.Bottom; maxY
        /// returns the lowest bottom edge. Example: display height 100, margins 5, spacing 4,
        /// heights 40, 40, 40 give tops at 5 and 49, and the third would end at 133, so it moves to
        /// the top of a new column.
        /// </summary>
        private void CalRelativeBasicChildrenBounds_Vertical(out int maxY)
        {
            maxY = 0;
            this.WrappedCount = 1;
            int x = this.Margins.Left;
            int y = this.Margins.Top;
            int curMaxChildWidth = (this.UsePreferredSize ? 0 : this.maxChildWidth);

            int DataCount = this.DataArray.Count;

            for (int i = 0; i < DataCount; i++)
            {
                if (i > 0)
                {
                    y += this.Spacing.Height;
                }

                Size actualSize = GetActualChildSize((RowData)this.DataArray[i]);

                if (this.Wrap)
                {
                    if (i != 0
                        && y + actualSize.Height > displayRect.Height - Margins.Bottom)
                    {
                        WrappedCount++;
                        if (this.Justify || this.Fill
                            || this.RowLayoutAlignment == RowLayoutAlignment.Center
                            || this.RowLayoutAlignment == Pelvilia.Common.UI.Layout.RowLayoutAlignment.End)
                        {
                            wraps[i - 1] = curMaxChildWidth;
                        }

                        // The new column starts right of the finished column's widest child plus
                        // the horizontal spacing; x keeps advancing across columns.
                        x = x + this.Spacing.Width + curMaxChildWidth;
                        y = this.Margins.Top;

                        if (this.UsePreferredSize)
                        {
                            curMaxChildWidth = 0;
                        }
                    }
                }

                if (this.UsePreferredSize || this.Fill
                    || this.RowLayoutAlignment == RowLayoutAlignment.Center
                    || this.RowLayoutAlignment == RowLayoutAlignment.End)
                {
                    curMaxChildWidth = Math.Max(curMaxChildWidth, actualSize.Width);
                }

                bounds[i] = new Rectangle(x, y, actualSize.Width, actualSize.Height);
                y += actualSize.Height;

                maxY = Math.Max(maxY, y);
            }

            // Closes the last column with its width; Layout's early return keeps this index valid.
            wraps[DataCount - 1] = curMaxChildWidth;

            maxY = Math.Max(this.Margins.Top, maxY);
            // The bottom margin is added only for a single column, where the no-wrap adjustment
            // uses maxY.
            if (WrappedCount <= 1)
            {
                maxY = maxY + this.Margins.Bottom;
            }
        }

        /// <summary>
        /// Number of lines or columns from the most recent layout: 0 before any layout, since each
        /// placement pass sets it to 1 before counting wraps, and unchanged when Layout returns
        /// early on empty data.
        /// </summary>
        public int WrappedCount
        {
            get
            {
                return this._wrappedCount;
            }
            private set
            {
                if (this._wrappedCount != value)
                {
                    this._wrappedCount = value;
                }
            }
        }

        /// <summary>
        /// The setter only stores the value; the next Layout call uses it to pick the horizontal or
        /// vertical pass.
        /// </summary>
        public Orientation RowLayoutType
        {
            get
            {
                return this._rowLayoutType;
            }
            set
            {
                this._rowLayoutType = value;
            }
        }

        /// <summary>
        /// Beginning leaves lines where the flow put them; Center and End shift each line along the
        /// main axis and also make placement record line sizes.
        /// </summary>
        public RowLayoutAlignment RowLayoutAlignment
        {
            get
            {
                return this._rowLayoutAlignment;
            }
            set
            {
                this._rowLayoutAlignment = value;
            }
        }

        /// <summary>
        /// When false, every child stays on one line even if it overflows the display, and
        /// WrappedCount stays 1.
        /// </summary>
        public bool Wrap
        {
            get
            {
                return this._wrap;
            }
            set
            {
                if (this._wrap != value)
                {
                    this._wrap = value;
                }
            }
        }

        /// <summary>
        /// True gives each child its computed size; false gives every child the largest computed
        /// width and height.
        /// </summary>
        public bool UsePreferredSize
        {
            get
            {
                return this._usePreferredSize;
            }
            set
            {
                this._usePreferredSize = value;
            }
        }

        /// <summary>
        /// Stretches each child across its line's cross axis: height in horizontal mode, width in
        /// vertical mode.
        /// </summary>
        public bool Fill
        {
            get
            {
                return this._fill;
            }
            set
            {
                this._fill = value;
            }
        }

        /// <summary>
        /// Spreads the leftover main-axis space into equal gaps before, between and after the
        /// children of each line.
        /// </summary>
        public bool Justify
        {
            get
            {
                return this._justify;
            }
            set
            {
                if (this._justify != value)
                {
                    this._justify = value;
                }
            }
        }

        /// <summary>
        /// Horizontal mode adds the widths because children sit side by side; vertical mode takes
        /// the widest because children stack. Only entries accepted by IsValidateControlData count,
        /// and each entry must be RowData.
        /// </summary>
        private int GetSumOfHorizontalControlOriginalWidth()
        {
            int width = 0;

            if (this.RowLayoutType == Orientation.Horizontal)
            {
                foreach (RowData data in this.DataArray)
                {
                    if (AbstractLayout.IsValidateControlData(data))
                    {
                        width += data.OriginalWidth;
                    }
                }
            }
            else
            {
                foreach (RowData data in this.DataArray)
                {
                    if (AbstractLayout.IsValidateControlData(data))
                    {
                        width = Math.Max(width, data.OriginalWidth);
                    }
                }
            }

            return width;
        }

        /// <summary>
        /// Counterpart for height: summed in vertical mode, maximum in horizontal mode.
        /// </summary>
        private int GetSumOfVerticalControlOriginalHeight()
        {
            int height = 0;

            if (this.RowLayoutType == Orientation.Vertical)
            {
                foreach (RowData data in this.DataArray)
                {
                    if (AbstractLayout.IsValidateControlData(data))
                    {
                        height += data.OriginalHeight;
                    }
                }
            }
            else
            {
                foreach (RowData data in this.DataArray)
                {
                    if (AbstractLayout.IsValidateControlData(data))
                    {
                        height = Math.Max(height, data.OriginalHeight);
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Width needed to show all children on one unwrapped line: margins, the container's
        /// non-client width (Width minus DisplayRectangle width), the children's original widths
        /// and, in horizontal mode, the spacing between them. Example: margins 5 and 5, a
        /// difference of 4, two children 30 wide and spacing 4 give 10 + 4 + 60 + 4 = 78.
        /// </summary>
        public override int PreferredContainerWidth
        {
            get
            {
                int width = this.Margins.Left + this.Margins.Right;
                width += (this.Container.Width - this.Container.DisplayRectangle.Width);
                width += GetSumOfHorizontalControlOriginalWidth();
                if (this.RowLayoutType == Orientation.Horizontal
                    && this.ChildControlCount > 0)
                {
                    width += (this.ChildControlCount - 1) * Spacing.Width;
                }

                return width;
            }
        }

        /// <summary>
        /// Same construction for height, with spacing added only in vertical mode, where children
        /// stack.
        /// </summary>
        public override int PreferredContainerHeight
        {
            get
            {
                int height = this.Margins.Top + this.Margins.Bottom;
                height += (this.Container.Height - this.Container.DisplayRectangle.Height);
                height += GetSumOfVerticalControlOriginalHeight();
                if (this.RowLayoutType == Orientation.Vertical
                    && this.ChildControlCount > 0)
                {
                    height += (this.ChildControlCount - 1) * this.Spacing.Height;
                }
                return height;
            }
        }
    }
}
