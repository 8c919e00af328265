using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	/// <summary>
	/// Vendor specific SystemOut command processor
	/// </summary>
	[ReadOnly(true)]
	public class VendorSpecificSystemOut : IProcessor
	{
		#region Data Members
		
		/// <summary>
		/// Message string.
		/// </summary>
		[Category("Command Data")]
		[ReadOnly(true)]
		[DisplayName("Message")]
		[Description("Message string.")]
		public string Message
		{
			get;
			private set;
		}

		/// <summary>
		/// Stream.
		/// </summary>
		[Category("Command Data")]
		[ReadOnly(true)]
		[DisplayName("Stream")]
		[Description("Stream.")]
		public byte Stream
		{
			get;
			private set;
		}
		#endregion

		#region IProcessor implementation

		/// <summary>
		/// Parses the data returned by command.
		/// </summary>
		/// <param name="reader">The TCP data.</param>
		public void Parse(BigEndianReader reader)
		{
			// The stream byte comes before the length-prefixed message. Swapping these reads would
			// misparse the rest of the data.
			Stream = reader.ReadByte();
			Message = reader.ReadKDWPString();
		}

		#endregion	
	
		#region Overriden

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}",
						   "VendorSpecific",
						   "SystemOut");
		}

		#endregion 	
	}
}
