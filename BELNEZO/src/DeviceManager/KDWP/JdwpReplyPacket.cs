/*
 * Models a JDWP reply packet. myFromBytes reads the 2-byte error code that follows the shared
 * header and records the remaining bytes as payload. It parses that payload only through a
 * DataProcessor assigned beforehand, and only when the error code is NONE.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.DeviceManager.KDWP.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
	[ReadOnly(true)]
	internal class JdwpReplyPacket : JdwpPacket
	{
		/// <summary>
		/// Size of the error-code field this header adds to the shared 9 bytes, so an empty reply
		/// has a Length of 2 + 9 + 0 = 11.
		/// </summary>
		private const int MINIMUM_LENGTH = 2;

		#region [=== Inner fields ===]
		protected Error errorCode;
		private IProcessor dataProcessor;
		#endregion

		public JdwpReplyPacket() : base()
		{
		}

		public JdwpReplyPacket(JdwpPacket pkt, Error errorCode)
			: base(pkt)
		{
			this.errorCode = errorCode;
		}

		public JdwpReplyPacket(JdwpPacket pkt)
			: base(pkt)
		{
			// Sets the reply bit so that fromBytes would classify this packet as a reply.
			_flags = (byte)JDWP_FLAG_REPLY;
		}

		#region [=== Public accessors ===]
		public override int Length
		{
			get { return MINIMUM_LENGTH + base.Length; }
		}
		
		[Category("2. Reply Packet Data"), DisplayName("Error Code"), ReadOnly(true)]
		[Description("This field is used to indicate whether the command packet that is being replied to was successfully processed. A value of zero indicates success. A non-zero value indicates an error. The error code returned may be specific to each command set/command.")]
		public Error ErrorCode
		{
			get { return this.errorCode; }
			set { this.errorCode = value; }
		}

		[Category("2. Reply Packet Data"), DisplayName("Reply Packet Data"), ReadOnly(true)]
		[Description("Reply Packet Data."), TypeConverter(typeof(ExpandableObjectConverter))]
		public IProcessor DataProcessor
		{
			get { return dataProcessor; }
			set { dataProcessor = value; }
		}
		#endregion

		public override void myFromBytes()
		{
			try
			{
				// Get Error Code in case parsing fails
				this.errorCode = (Error)reader.ReadInt16();
				this.len = reader.GetLeftCount();
				// No processor is created here, so the payload stays unparsed unless DataProcessor
				// was set before this call.
				if (dataProcessor != null && this.errorCode == Error.NONE)
				{
					dataProcessor.Parse(reader);
				}
			}
			catch { }
		}

		public override string ToString()
		{
			return string.Format("Error Code: {0}", 
				errorCode);
		}
	}
}
