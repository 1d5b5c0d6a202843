/*
 * Keeps one shared list of print job elements and a single selected element, and raises events
 * when elements are added or removed and when the selection changes. Loading walks the native
 * config library's job records by index, wraps each pointer in a PrintJobElement and adds it
 * through AddJobElement, so Event_AddElement fires for each one. Removal fires
 * Event_RemoveElement, clears the selection if it pointed at that element, and then asks the
 * native library to drop the record behind the element's pointer. Saving is left entirely to the
 * native library.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pelvilia.Pcs.DataType.JobElement
{
    public class JobElementListManager
    {
        /// <summary>
        /// The logger is created on first use and named after the declaring type.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Inside this getter GetCurrentMethod returns the getter itself, so
                    // DeclaringType is JobElementListManager and the logger is named after the
                    // full class name.
                    var logHandle = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logHandle);
                }

                return _log;
            }
        }

        private static JobElementListManager _instance;
        /// <summary>
        /// The shared instance is created on first access to Instance.
        /// </summary>
        public static JobElementListManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JobElementListManager();
                    
                }

                return _instance;
            }
        }

        private List<PrintJobElement> _allJobElement;
        public List<PrintJobElement> AllJobElement
        {
            // The getter is private, so outside code can replace the list but cannot read it.
            // Reads go through the count and copy methods, and replacing the list raises no add or
            // remove events.
            private get
            {
                // Creating the list lazily lets count and add work before anything is assigned.
                // Assigning null yields a fresh empty list on the next read.
                if (_allJobElement == null)
                {
                    _allJobElement = new List<PrintJobElement>();
                }
                return _allJobElement;
            }

            set
            {
                _allJobElement = value;
            }
        }

        /// <summary>
        /// Returns a copy, so callers can loop over it while the real list changes.
        /// </summary>
        private List<PrintJobElement> GetAllJobElementList()
        {
            List<PrintJobElement> list = new List<PrintJobElement>();
            list.AddRange(AllJobElement);
            return list;
        }

        private PrintJobElement _selectedJobElement;
        public PrintJobElement SelectedJobElement
        {
            get
            {
                return _selectedJobElement;
            }
            set
            {
                // Assigning the same reference is ignored, so the event fires only on a real
                // change.
                if (_selectedJobElement == value)
                {
                    return;
                }

                _selectedJobElement = value;
                ReportEvent_SelectedJobElementChanged();
            }
        }

        /// <summary>
        /// The selection is wrapped in a list of zero items when nothing is selected, or one item
        /// otherwise.
        /// </summary>
        public List<PrintJobElement> GetAllSelectedJobElementList()
        {
            List<PrintJobElement> list = new List<PrintJobElement>();
            if (SelectedJobElement != null)
                list.Add(SelectedJobElement);
            return list;
        }

        public event EventHandler<SelectedJobElementChangedArgs> Event_SelectedJobElementChanged;
        private void Invoke_SelectedJobElementChanged(SelectedJobElementChangedArgs e)
        {
            if (Event_SelectedJobElementChanged != null)
            {
                Event_SelectedJobElementChanged(this, e);
            }
        }
       
        private void ReportEvent_SelectedJobElementChanged()
        {
            // The list is built when the event is raised, so clearing the selection reports an
            // empty list.
            SelectedJobElementChangedArgs arg = new SelectedJobElementChangedArgs();
            arg.SelectedJobElement = GetAllSelectedJobElementList();
            Invoke_SelectedJobElementChanged(arg);
        }

        public void RefreshSelectedJobElement()
        {
            if(SelectedJobElement != null)
            {
                SelectedJobElement.Refresh();
            }
        }
        // control interface
        public int GetAllJobElementCount()
        {
            return AllJobElement.Count;
        }

        public void AddJobElement(PrintJobElement element)
        {
            // A null element is ignored and no event is raised.
            if (element == null)
            {
                return;
            }

            // No duplicate check is made, so adding the same element twice stores it twice.
            AllJobElement.Add(element);

            // event
            Invoke_Event_AddElement(element);
        }

        public void RemoveJobElement(PrintJobElement element)
        {
            if (element == null)
            {
                return;
            }
            // List.Remove drops only the first matching entry. If the element is absent, the
            // event, the selection reset and the native removal still run.
            AllJobElement.Remove(element);

            // event
            Invoke_Event_RemoveElement(element);

            if (SelectedJobElement == element)
            {
                // Clearing through the property rather than the field makes subscribers get a
                // selection-changed event with an empty list.
                SelectedJobElement = null;
            }

            // The native record is removed last, after listeners have seen the removal and the
            // selection has been cleared.
            Pelvilia.Pcs.DataType.DLLWrap.UpperConfigDLL.JobInformation_Remove(element.JobInformation_Ptr, true);
        }
        private bool IsJobListContain(string jobFileFullPath)
        {
            bool isContain = false;

            foreach(var item in AllJobElement)
            {
                // Paths are compared with exact, case-sensitive string equality. An empty list
                // gives false.
                if(item.FileFullPath == jobFileFullPath)
                {
                    isContain = true;
                    break;
                }
            }

            return isContain;
        }
        public void RemoveAllJobElement()
        {
            // Loops over a copy because RemoveJobElement changes AllJobElement. Looping over the
            // live list would throw InvalidOperationException on the next step.
            foreach (var element in GetAllJobElementList())
            {
                this.RemoveJobElement(element);
            }
        }

        public event EventHandler<PrintJobElementArgs> Event_AddElement;        
        private void Invoke_Event_AddElement(PrintJobElement element)
        {
            if (Event_AddElement != null)
            {
                // Event arguments are built only when there is at least one subscriber.
                PrintJobElementArgs arg = new PrintJobElementArgs();
                arg.PrintJobElement = element;
                Event_AddElement(this, arg);
            }
        }
        public event EventHandler<PrintJobElementArgs> Event_RemoveElement;
        private void Invoke_Event_RemoveElement(PrintJobElement element)
        {
            if (Event_RemoveElement != null)
            {
                PrintJobElementArgs arg = new PrintJobElementArgs();
                arg.PrintJobElement = element;
                Event_RemoveElement(this, arg);
            }
        }
        #region File Operate

        public void LoadAllElement_FromConfigFile()
        {
            // The count is read once, and jobs are fetched for indexes 0 to count-1. Existing
            // elements are not cleared, so each call appends to the list.
            int jobCount = Pelvilia.Pcs.DataType.DLLWrap.UpperConfigDLL.JobInformation_Count_Get();
            for (int i = 0; i < jobCount; i++)
            {
                IntPtr jobInfoPtr = Pelvilia.Pcs.DataType.DLLWrap.UpperConfigDLL.JobInformation_Get(i);
                PrintJobElement newJobElement = new PrintJobElement(jobInfoPtr);

                AddJobElement(newJobElement);
            }
        }
       
        public void SaveAllElement_ToConfigFile()
        {
            // AllJobElement is not read here. Only the native library's own job list is
            // serialized.
            Pelvilia.Pcs.DataType.DLLWrap.UpperConfigDLL.JobInformationList_Serialize();
        }
        #endregion
    }
    
}
