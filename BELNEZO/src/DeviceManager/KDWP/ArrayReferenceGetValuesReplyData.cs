/*
 * Decodes the reply to an array-values request from a big-endian stream: one type-tag byte, a
 * 32-bit count, then that many tagged values in stream order. Parse fills the three read-only
 * properties, which stay at their defaults (Values null) until it has been called. The
 * System.ComponentModel attributes supply the names and descriptions a property grid shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    internal class ArrayReferenceGetValuesReplyData : IProcessor
    {
        [DisplayName("Type tag"), CategoryAttribute(""), ReadOnly(true), Description("The type of the components of the array.")]
        public TypeTag TypeTag { get; private set; }

        [DisplayName("Components count"), CategoryAttribute(""), ReadOnly(true), Description("The number of components being returned.")]
        public int Length { get; private set; }

        [DisplayName("Values"), CategoryAttribute(""), ReadOnly(true), Description("Tag values of each component being returned."),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public object[] Values { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            TypeTag = (TypeTag)reader.ReadByte();
            // The count is a signed Int32, so a negative value skips the loop and leaves Values as
            // an empty array.
            Length = reader.ReadInt32();
            var values = new List<object>();
            for (var i = 0; i < Length; i++)
            {
                // ReadTaggedValue reads each value separately, so the stream position after Parse
                // depends on what every value consumed.
                values.Add(reader.ReadTaggedValue());
            }
            Values = values.ToArray();
        }

        public override string ToString()
        {
            // Returns the command identity rather than any parsed data, for example "Command Set:
            // ArrayReference, Command: GetValues".
            return string.Format("Command Set: {0}, Command: {1}", "ArrayReference", "GetValues");
        }
    }
}
