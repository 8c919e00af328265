/*
 * Decodes the body of an EventRequest Set command from a big-endian reader: an event kind byte, a
 * suspend policy byte, a 32-bit modifier count, then that many modifiers, each a kind byte and a
 * kind-specific payload. Class-only, class-match and location-only modifiers keep what the reader
 * returns; every other kind becomes an empty entry holding just its kind. Parse alone fills the
 * properties, and their attributes show them read-only in a property view.
 */
namespace BELNEZO.DeviceManager.KDWP.Processor
{
    using BELNEZO.DeviceManager.KDWP.Utilites;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ReadOnly(true)]
    public class EventRequestSet : IProcessor
    {
        #region Data Representation

        [DisplayName("Event kind"),
        Description("Event kind to request."),
        Category(""),
        ReadOnly(true)]
        public EventKind EventKind { get; private set; }

        [DisplayName("Suspend policy"),
        Category(""),
        ReadOnly(true),
        Description("What threads are suspended when this event occurs?")]
        public SuspendPolicy SuspendPolicy { get; private set; }

        [DisplayName("Events count"),
        Category(""),
        ReadOnly(true),
        Description("Constraints used to control the number of generated events.")]
        public int ModifiersCount { get; private set; }

        [DisplayName("Events"),
        Category(""),
        ReadOnly(true),
        Description("Generated events.")]
        public EventRequestSetEmptyData[] InternalData { get; private set; }

        #endregion

        public void Parse(BigEndianReader reader)
        {
            // The reader is sequential, so kind, policy and count must be read in this order
            // before any modifier.
            this.EventKind = (EventKind)reader.ReadByte();
            this.SuspendPolicy = (SuspendPolicy)reader.ReadByte();
            ModifiersCount = reader.ReadInt32();

            List<EventRequestSetEmptyData> modifiers = new List<EventRequestSetEmptyData>();

            // A count of zero or less runs no iterations and leaves InternalData as an empty
            // array.
            for (int i = 0; i < ModifiersCount; i++)
            {
                // The kind byte decides how many payload bytes follow before the next modifier.
                ModKind modKind = (ModKind)reader.ReadByte();

                EventRequestSetEmptyData modifier;

                // Modifiers without data of their own here still have their payload read, so the
                // next modifier starts where it should. Unknown kinds read no payload.
                switch (modKind)
                {
                    // These three keep the reader helper's result as the modifier itself.
                    case ModKind.CLASS_ONLY:
                        modifier = reader.ReadClassOnlyData();
                        break;
                    case ModKind.CLASS_MATCH:
                        modifier = reader.ReadClassMatchData();
                        break;
                    case ModKind.LOCATION_ONLY:
                        modifier = reader.ReadLocationOnlyData();
                        break;
                    case ModKind.COUNT:
                    case ModKind.CONDITIONAL:
                        // Discards one 32-bit value; COUNT and CONDITIONAL are read alike here.
                        reader.ReadInt32();
                        goto default;
                    case ModKind.THREAD_ONLY:
                    case ModKind.INSTANCE_ONLY:
                        reader.ReadObjectID();
                        goto default;
                    case ModKind.CLASS_EXCLUDE:
                        reader.ReadKDWPString();
                        goto default;
                    case ModKind.EXCEPTION_ONLY:
                        // The exception's class, then the caught and uncaught flags.
                        reader.ReadObjectID();
                        reader.ReadByte();
                        reader.ReadByte();
                        goto default;
                    case ModKind.FIELD_ONLY:
                        reader.ReadObjectID();
                        reader.ReadFieldID();
                        goto default;
                    case ModKind.STEP:
                        // The thread, then the step's size and depth.
                        reader.ReadObjectID();
                        reader.ReadInt32();
                        reader.ReadInt32();
                        goto default;
                    default:
                        modifier = new EventRequestSetEmptyData();
                        break;
                }

                // Set after the switch so every entry, empty ones included, records its kind.
                modifier.ModKind = modKind;
                modifiers.Add(modifier);
            }

            // Replaces any earlier array, so a second Parse overwrites all four properties.
            InternalData = modifiers.ToArray();
        }

        /// <summary>
        /// Returns a System.String that represents the current System.Object.
        /// </summary>    
        /// <returns> A System.String that represents the current System.Object.</returns>
        public override string ToString()
        {
            // The text is fixed and doesn't reflect the parsed values.
            return string.Format("Command Set: {0}, Command: {1}", "EventRequest", "Set");
        }
    }
}
