using System;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.UI.JobList {
    /// <summary>
    /// The interface of JobListControl
    /// </summary>
    public interface IJobListControl {
        /// <summary>
        /// 将PrintJobElement添加到JobList上面
        /// </summary>
        /// <param name="element">printJobElement</param>
        void AddJobElement(PrintJobElement element);
        /// <summary>
        /// Takes an element off the job list, as AddJobElement puts one on.
        /// </summary>
        void RemoveJobElement(PrintJobElement element);
        void RemoveAllJobElement();
        /// <summary>
        /// Raised when the selection among the job elements changes.
        /// </summary>
        event EventHandler<SelectedJobElementChangedArgs> SelectedJobElementChanged;        //对象选择改变的事件
    }
}
