/*
 * Represents a VirtualMachine Resume request. Its Parse reads nothing, leaving the reader's
 * position unchanged, and ToString gives its command set and command.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class VirtualMachineResume : IProcessor
    {
        #region PUBLIC FUNCTIONS

        public void Parse(BigEndianReader reader)
        {
        }

        #endregion

        #region TO STRING

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "VirtualMachine", "Resume");
        }
        #endregion
    }
}
