/*
 * Event data carrying a changed custom value and the object it came from.
 */
using System;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class CustomValueChangeArgs : EventArgs
    {
        public object CustomValue
        {
            get;
            set;
        }

        public object Sender
        {
            get;
            set;
        }
    }
}
