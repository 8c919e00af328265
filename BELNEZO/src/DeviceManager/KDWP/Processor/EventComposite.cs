/*
 * Decodes a composite event packet: a suspend-policy byte, a 32-bit event count, then for each
 * event a kind byte followed by data specific to that kind. Breakpoint, class-prepare and
 * VM-disconnected events are read by dedicated BigEndianReader helpers. Any other kind gets a bare
 * EventCompositeEmptyData, and no further bytes are read for it. Every resulting object is stamped
 * with its kind, and the objects are stored in stream order in EventData.
 */
using System.Collections.Generic;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class EventComposite : IProcessor
    {
        [DisplayName("Suspend policy"), CategoryAttribute(""), ReadOnly(true),
         Description("Which threads were suspended by this composite event?")]
        public SuspendPolicy SuspendPolicy { get; private set; }

        [DisplayName("Events count"), CategoryAttribute(""), ReadOnly(true), Description("Events in set.")]
        public int EventsCount { get; private set; }

        [DisplayName("Events"), CategoryAttribute(""), ReadOnly(true), Description("Events.")]
        public EventCompositeEmptyData[] EventData { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            SuspendPolicy = (SuspendPolicy)reader.ReadByte();
            EventsCount = reader.ReadInt32();
            var events = new List<EventCompositeEmptyData>();
            // A negative or zero count runs no iterations and gives an empty EventData array.
            for (var i = 0; i < EventsCount; i++)
            {
                var eventKind = (EventKind)reader.ReadByte();
                EventCompositeEmptyData data;
                switch (eventKind)
                {
                    case BELNEZO.DeviceManager.KDWP.EventKind.BREAKPOINT:
                        data = reader.ReadBreakpointData();
                        break;
                    case BELNEZO.DeviceManager.KDWP.EventKind.CLASS_PREPARE:
                        data = reader.ReadClassPrepareData();
                        break;
                    case BELNEZO.DeviceManager.KDWP.EventKind.VM_DISCONNECTED:
                        data = reader.ReadMidletDeathData();
                        break;
                    default:
                        // Reads nothing beyond the kind byte, so the next iteration starts
                        // directly after it.
                        data = new EventCompositeEmptyData();
                        break;
                }
                // The kind is set here, after construction, so objects from the reader helpers and
                // the default object all carry the byte actually read.
                data.EventKind = eventKind;
                events.Add(data);
            }
            EventData = events.ToArray();
        }

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "Event", "Composite");
        }
    }
}
