using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	#region [=== 1. Virtual Machine Command Set (1) ===]

	#region [=== 1.04 AllThreads Command (4) ===]
	/// <summary>
	/// Usage:
	/// Returns the IDs of all threads running in the VM. The returned threads include those not running because they are waiting for a monitor or for their suspend count to be resumed. 
	/// </summary>
	[ReadOnly(true)]
	public class VirtualMachineAllThreads : IProcessor
	{
		/// <summary>
		/// This command carries no data, so nothing is read and the reader position is left
		/// unchanged.
		/// </summary>
		public void Parse(BigEndianReader reader) { }

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}",
				"VirtualMachine",
				"AllThreads");
		}
	}
	#endregion

	#endregion
}
