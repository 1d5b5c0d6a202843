/*
 * Models one element of a print job's pattern and notifies listeners when its shown state changes.
 * Progress and job printing type each raise their own event and then Event_NeedRefresh, but only
 * when the new value differs from the stored one. Print type, completed count and Tag change
 * silently. Refresh lets outside code raise Event_NeedRefresh without changing anything, and
 * PrintPatternElement adds no members to the base.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.Tools;
using log4net;

namespace Pelvilia.Pcs.DataType
{
    public class JobPatternElementBase
    {
        #region [....属性....]
        private EPrintType _printType;

        private int _printTimes_Completed;

        private float _printingProgress;

        private JobPrintingType _jobPrintingType; 

        private object m_tag;
        #endregion [....属性....]

        public EPrintType PrintType
        {
            get
            {
                return _printType;
            }
            set
            {
                _printType = value;
            }
        }

        #region [....事件....]
        public event EventHandler Event_JobPrintingType_Changed;

        private void Invoke_Event_JobPrintingType_Changed()
        {
            if (Event_JobPrintingType_Changed != null)
            {
                Event_JobPrintingType_Changed(this, new EventArgs());
            }
        }

        public event EventHandler Event_PrintingProgress_Changed;

        private void Invoke_Event_PrintingProgress_Changed()
        {
            if (Event_PrintingProgress_Changed != null)
            {
                Event_PrintingProgress_Changed(this, new EventArgs());
            }
        }
        #endregion [....事件....]

        public int PrintTimes_Completed
        {
            get
            {
                return _printTimes_Completed;
            }
            set
            {
                _printTimes_Completed = value;
            }
        }

        /// <summary>
        /// True once at least one print has completed: 0 gives false and 1 gives true. Subclasses
        /// may redefine the rule.
        /// </summary>
        public virtual bool IsPrintTimes_Completed()
        {
            return (PrintTimes_Completed > 0);
        }

        /// <summary>
        /// Base elements report no hot-folder source; subclasses may override this.
        /// </summary>
        public virtual bool JobSource_IsHotFolder()
        {
            return false;
        }

        public virtual float PrintingProgress
        {
            get
            {
                return _printingProgress;
            }
            set
            {
                // Exact float comparison: setting 0.5 twice raises the events once, but 0.5 then
                // 0.50001 raises them again.
                if (_printingProgress != value)
                {
                    // The field is updated before the events fire, so handlers read the new
                    // progress through the getter.
                    _printingProgress = value;
                    Invoke_Event_PrintingProgress_Changed();
                    Invoke_Event_NeedRefresh();
                }
            }
        }

        public JobPrintingType JobPrintingType
        {
            get
            {
                return _jobPrintingType;
            }
            set
            {
                if (_jobPrintingType != value)
                {
                    _jobPrintingType = value;
                    // The type-specific event fires before Event_NeedRefresh, and both run
                    // synchronously on the setter's thread.
                    Invoke_Event_JobPrintingType_Changed();
                    Invoke_Event_NeedRefresh();
                }
            }
        }

        public void Refresh()
        {
            Invoke_Event_NeedRefresh();
        }

        #region [....事件....]
        public event EventHandler Event_NeedRefresh;

        /// <summary>
        /// Protected so derived elements can ask for a redraw; it does nothing when nobody has
        /// subscribed.
        /// </summary>
        protected void Invoke_Event_NeedRefresh()
        {
            if (Event_NeedRefresh != null)
            {
                Event_NeedRefresh(this, new EventArgs());
            }
        }
        #endregion [....事件....]

        /// <summary>
        /// Free slot for caller data; the element never reads it.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
    }

    // 表示生产图案中的一个元素，该元素仅仅代表“喷射”动作，不代表“清洗”动作
    public class PrintPatternElement : JobPatternElementBase
    {
        public PrintPatternElement()
        {
        }
    }
}
