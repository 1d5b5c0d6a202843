/*
 * Keeps a before-and-after pair of values of any type for event handlers; the constructor stores
 * both once and the properties only read them.
 */
using System;

namespace Pelvilia.Common.UI.IconToolStrip
{
    /// <summary>
    /// 值改变事件参数：改变前与改变后的值
    /// </summary>
    public class OldNewEventArgs<T> : EventArgs
    {
        private readonly T _oldValue;
        private readonly T _newValue;

        public OldNewEventArgs(T oldValue, T newValue)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public T OldValue
        {
            get { return _oldValue; }
        }

        public T NewValue
        {
            get { return _newValue; }
        }
    }
}
