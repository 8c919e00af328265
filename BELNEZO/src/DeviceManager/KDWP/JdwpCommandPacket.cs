/*
 * Models a JDWP command packet. After JdwpPacket.fromBytes has read the shared header and handed
 * over its reader, myFromBytes reads the command-set and command bytes and records how many bytes
 * remain. It then asks PacketFactory for the processor that matches that pair and lets it parse
 * the payload. ToString and the attributed properties present the pair for display, with names
 * looked up through PacketFactory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.Processor;

namespace BELNEZO.DeviceManager.KDWP
{
	[ReadOnly(true)]
	internal class JdwpCommandPacket : JdwpPacket
	{
		/// <summary>
		/// Bytes this header adds past the shared header: one for the command set and one for the
		/// command.
		/// </summary>
		private const int MINIMUM_LENGTH = 2;

		#region [=== Inner fields ===]
		protected byte _command;
		protected byte _commandSet;
		private IProcessor dataProcessor;
		#endregion

		public JdwpCommandPacket() : base()
		{
		}

		public JdwpCommandPacket(byte set, byte command)
			: base()
		{
			// Takes the next value of the counter shared by every packet type, so ids start at 1
			// and each new command gets a fresh one.
			this.id = ++last_id;
			this._commandSet = set;
			this._command = command;
		}

		#region [=== Public accessors ===]
		public override int Length
		{ 
			get { return MINIMUM_LENGTH + base.Length; }
		}

		[Category("2. Command Packet Data"), DisplayName("Command Set"), ReadOnly(true)]
		[Description("This field is useful as a means for grouping commands in a meaningful way.")]
		public byte commandSet
		{
			get { return this._commandSet; }
			set { this._commandSet = value; }
		}

		[Category("2. Command Packet Data"), DisplayName("Command"), ReadOnly(true)]
		[Description("This field identifies a particular command in a command set. This field, together with the command set field, is used to indicate how the command packet should be processed. Together, these fields tell the receiver what to do. Specific commands are presented later in this document.")]
		public byte command
		{
			get { return this._command; }
			set { this._command = value; }
		}

		[Category("2. Command Packet Data"), DisplayName("Command Packet Data"), ReadOnly(true)]
		[Description("Command Packet Data."), TypeConverter(typeof(ExpandableObjectConverter))]
		public IProcessor DataProcessor
		{
			get { return dataProcessor; }
		}
		#endregion

		public override void myFromBytes()
		{
			// Any failure in reading or in the processor lookup is swallowed, which leaves the
			// fields read so far and DataProcessor possibly unset.
			try
			{
				this.commandSet = reader.ReadByte();
				this.command = reader.ReadByte();
				// Everything after the two header bytes counts as payload, and Length adds it back
				// to the 9 shared bytes and these 2.
				this.len = reader.GetLeftCount();

				// Find appropriate data processor
				dataProcessor = PacketFactory.GetProcessors(this.commandSet, this.command).Key;
				// Builds a new instance of the returned processor's type, so Parse fills an object
				// owned by this packet rather than the instance the factory returned.
				dataProcessor = (IProcessor)Activator.CreateInstance(dataProcessor.GetType());

				// Parse data
				if (dataProcessor != null)
				{
					dataProcessor.Parse(reader);
				}
			}
			catch { }
		}

		public override string ToString()
		{
			// Key holds the command-set name and Value holds the command name, and both are shown
			// beside their numeric codes.
			KeyValuePair<string, string> ins = PacketFactory.GetDescriptions(_commandSet, _command);
			return string.Format("Command Set: {0} ({1}), Command: {2} ({3})", 
				ins.Key, _commandSet, ins.Value, _command);
		}
	}
}
