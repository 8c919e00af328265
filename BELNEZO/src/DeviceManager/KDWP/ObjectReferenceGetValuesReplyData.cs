/*
 * Parses an ObjectReference/GetValues reply body by reading one big-endian 32-bit count into
 * ValuesCount; no values after the count are read here.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP {
    [ReadOnly(true)]
    internal class ObjectReferenceGetValuesReplyData : IProcessor {
        [ReadOnly(true), Category(""), DisplayName("Values count")]
        [Description("The number of values returned.")]
        public int ValuesCount { get; private set; }

        public void Parse( BigEndianReader reader ) {
            ValuesCount = reader.ReadInt32();
        }

        public override string ToString() {
            return string.Format("Command Set: {0}, Command: {1}", "ObjectReference", "GetValues");
        }
    }
}
