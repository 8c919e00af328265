/*
 * Parse reads nothing, so the reader's position is left unchanged. ToString names the command set
 * and command, which is the only text this data gives.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    /// <summary>
    /// The EventRequest ClearAllBreakpoints command carries no arguments.
    /// </summary>
    [ReadOnly(true)]
    public class EventRequestClearAllBreakpoints : IProcessor
    {
        public void Parse(BigEndianReader reader)
        {
        }

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "EventRequest", "ClearAllBreakpoints");
        }
    }
}
