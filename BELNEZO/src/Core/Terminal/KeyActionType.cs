/*
 * Serializable action kinds; members take implicit values 0, 1, 2 by order.
 */
using System;

namespace BELNEZO.Core.Terminal
{
    [Serializable]
    public enum KeyActionType
    {
        None,
        SendCommand,
        RunScriptFile
    }
}
