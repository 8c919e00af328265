/*
 * Decodes the VirtualMachine Exit command by reading its exit code from the reader, and keeps it
 * as a read-only, categorized property for display next to a fixed command label.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Resources;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    /// <summary>
    /// VirtualMachine.Exit
    /// Terminates the target VM with the specified exit code.
    /// </summary>
    [ReadOnly(true)]
    public class VirtualMachineExit : IProcessor
    {
        /// <summary>
        /// The exit code.
        /// </summary>
        [Category(ResourceHelper.Category)]
        [DisplayName("Exit code")]
        [Description("The exit code.")]
        [ReadOnly(true)]
        public int ExitCode { get; private set; }

        #region IProcessor Members

        public void Parse(BigEndianReader reader)
        {
            // The exit code is the only argument read, taken as one 32-bit integer.
            ExitCode = reader.ReadInt32();
        }

        #endregion

        public override string ToString()
        {
            // The label stays the same for every instance and leaves out the exit code.
            return string.Format("Command Set: {0}, Command: {1}", "VirtualMachine", "Exit");

        }
    }
}
