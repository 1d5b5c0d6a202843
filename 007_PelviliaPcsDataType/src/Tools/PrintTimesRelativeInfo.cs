/*
 * Event arguments holding two settable counters, PrintTimes and CompletedTimes, both starting at
 * zero with no range checks.
 */
using System;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class PrintTimesRelativeInfo : EventArgs
    {
        private int _printTimes = 0;
        public int PrintTimes { get { return _printTimes; } set { _printTimes = value; } }

        private int _completedTimes = 0;
        public int CompletedTimes { get { return _completedTimes; } set { _completedTimes = value; } }
    }
}
