/*
 * Contract for a control that shows one print job element and reports clicks and key presses to
 * listeners.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.UI.JobList
{
    public interface IPreviewControl
    {
        PrintJobElement PreviewElement { get; set; }

        event EventHandler<PreviewControlClickArgs> Event_Click;

        event EventHandler<KeyEventArgs> Event_KeyDown;

        void CustomRefresh();
    }
}
