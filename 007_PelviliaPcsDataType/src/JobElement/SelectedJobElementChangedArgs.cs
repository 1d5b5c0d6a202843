/*
 * Event data carrying the list of currently selected PrintJobElement objects to selection-change
 * handlers.
 */
using System;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.JobElement
{
    public class SelectedJobElementChangedArgs : EventArgs
    {
        public List<PrintJobElement> SelectedJobElement { get; set; }
    }
}
