/*
 * Carries the Shift and Control state read when a PreviewControl is pressed.
 */
using System;

namespace Pelvilia.Pcs.UI.JobList
{
    public class PreviewControlClickArgs : EventArgs
    {
        public bool ShiftKey { get; set; }
        public bool ControlKey { get; set; }
    }
}
