/*
 * Carries no data of its own; raising it only signals that the layout length changed.
 */
using System;

namespace Pelvilia.Common.UI.CustomControl
{
    /// <summary>
    /// AllBmpLayoutLengthChanged 事件参数
    /// </summary>
    public class AllBmpLayoutLengthChangedEventArgs : EventArgs
    {
        public AllBmpLayoutLengthChangedEventArgs()
            : base()
        {

        }
    }
}
