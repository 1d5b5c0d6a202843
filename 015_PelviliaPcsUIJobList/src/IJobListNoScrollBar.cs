using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.JobList {
    /// <summary>
    /// SubInterface of IJobListControl
    /// </summary>
    public interface IJobListNoScrollBar : IJobListControl {
        /// <summary>
        /// The height of the preview elment
        /// </summary>
        int ImageHeight { get; set; }

        // 获取Preview控件的数量
        int PreviewControlCount { get; }


        /// <summary>
        /// The Event raised when the PreviewControlCount Changed
        /// </summary>
        event EventHandler Event_PreviewControlCountChanged;

        // 已选中预览控件的Index
        IList<int> SelectedPreviewControlIndex { get; set; }


        /// <summary>
        /// The event raised when SelectedPreviewControlIndex changed
        /// </summary>
        event EventHandler Event_SelectedPreviewControlIndexChanged;

        /// <summary>
        /// Orientation uses the Windows Forms enum, horizontal or vertical.
        /// </summary>
        Orientation Orientation { get; set; }
    }
}
