/*
 * Represents a VirtualMachine AllClasses command, which carries no data. Parse consumes nothing
 * and ToString returns a fixed label.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly( true )]
    public class VirtualMachineAllClassesCommand : IProcessor
    {
        #region IProcessor Members

        /// <summary>
        /// Reads nothing, so the reader position is unchanged after the call.
        /// </summary>
        public void Parse( BigEndianReader reader )
        {
        }

        public override string ToString()
        {
            return string.Format( "Command Set: {0}, Command: {1}",
                "VirtualMachine", "AllClasses" );
        }

        #endregion
    }
}
