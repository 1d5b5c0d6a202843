using System;

namespace Pelvilia.Pcs.DataType.Other
{
    /// <summary>
    /// 自定义事件参数：Tag carries what the event tells (a message text for Event_ShowMsg).
    /// </summary>
    public class CustomEventArgs : EventArgs
    {
        /// <summary>
        /// 事件内容
        /// </summary>
        public object Tag { get; set; }
    }
}
