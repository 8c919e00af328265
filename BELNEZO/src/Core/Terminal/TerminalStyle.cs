/*
 * Serializable terminal styles; members keep implicit values 0 to 4 by order.
 */
using System;

namespace BELNEZO.Core.Terminal
{
    [Serializable]
    public enum TerminalStyle
    {
        InTopOutBottom,
        InBottomOutTop,
        InLeftOutRight,
        InRightOutLeft,
        VT100
    }
}
