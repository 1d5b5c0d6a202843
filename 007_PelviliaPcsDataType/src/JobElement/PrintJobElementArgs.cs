/*
 * Event data that carries a single PrintJobElement to handlers of job-element events.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.DataType.JobElement
{
    public class PrintJobElementArgs : EventArgs
    {
        public PrintJobElement PrintJobElement { get; set; }
    }
}
