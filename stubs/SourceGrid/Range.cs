// Stand-in for the SourceGrid library's Range, RangeRegion and RangeRegionChangedEventArgs: a
// rectangle of cells, a list of such rectangles, and the ranges a selection change added and
// removed. Written from the callers in 003 only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SourceGrid
{
    public struct Range
    {
        private readonly Position _start;
        private readonly Position _end;

        public Range(Position start, Position end)
        {
            _start = start;
            _end = end;
        }

        /// <summary>Top-left cell.</summary>
        public Position Start
        {
            get { return _start; }
        }

        /// <summary>Bottom-right cell.</summary>
        public Position End
        {
            get { return _end; }
        }
    }

    public class RangeRegion : IEnumerable<Range>
    {
        private readonly List<Range> _ranges = new List<Range>();

        public RangeRegion()
        {
        }

        public RangeRegion(Range range)
        {
            _ranges.Add(range);
        }

        public int Count
        {
            get { return _ranges.Count; }
        }

        public Range this[int index]
        {
            get { return _ranges[index]; }
        }

        public void Add(Range range)
        {
            _ranges.Add(range);
        }

        /// <summary>Removes each range of the other region that this one holds.</summary>
        public void Remove(RangeRegion region)
        {
            foreach (Range range in region)
            {
                _ranges.Remove(range);
            }
        }

        public IEnumerator<Range> GetEnumerator()
        {
            return _ranges.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RangeRegionChangedEventArgs : EventArgs
    {
        private readonly RangeRegion _addedRange;
        private readonly RangeRegion _removedRange;

        public RangeRegionChangedEventArgs(RangeRegion addedRange, RangeRegion removedRange)
        {
            _addedRange = addedRange;
            _removedRange = removedRange;
        }

        /// <summary>The ranges selected by the change; may be null.</summary>
        public RangeRegion AddedRange
        {
            get { return _addedRange; }
        }

        /// <summary>The ranges no longer selected; may be null.</summary>
        public RangeRegion RemovedRange
        {
            get { return _removedRange; }
        }
    }
}
