/*
 * Parses a ThreadReference Frames reply: a 32-bit count followed by that many frames, each read by
 * the reader's ReadFrameData and stored as an array in Frames alongside FramesCount. ToString
 * gives the fixed command set and command names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
	[ReadOnly(true)]
	internal class ThreadReferenceFramesReplyData : IProcessor
	{
		[Category("")]
		[DisplayName("Frames count")]
		[Description("Number of frames retrieved.")]
		[ReadOnly(true)]
		public int FramesCount { get; private set; }

		[Category("")]
		[ReadOnly(true)]
		[Description("Frames.")]
		[DisplayName("Frames")]
		public FrameData[] Frames { get; private set; }

		public void Parse(BigEndianReader reader)
		{
			int count = reader.ReadInt32();
			// A negative count is rejected before any frame is read, leaving FramesCount and
			// Frames unchanged; a count of zero yields an empty array.
			if (count < 0)
			{
				throw new InvalidDataException(string.Format("Invalid frames count: {0}.", count));
			}
			this.FramesCount = count;
			List<FrameData> frames = new List<FrameData>();
			for (int i = 0; i < count; i++)
			{
				frames.Add(reader.ReadFrameData());
			}
			this.Frames = frames.ToArray();
		}

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}", "ThreadReference", "Frames");
		}
	}
}
