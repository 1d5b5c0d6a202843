/*
 * A contract for exchanging a custom value and announcing its changes.
 */
using System;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public interface ICustomValueExchange
    {
        Object CustomValue { get; set; }

        event EventHandler<CustomValueChangeArgs> Event_CustomValueChanged;
    }
}
