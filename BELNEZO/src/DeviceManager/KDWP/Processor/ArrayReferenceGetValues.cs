/*
 * Parser that reads an array object ID, a first index and a component count from big-endian packet
 * data, and exposes them as read-only properties for property display.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class ArrayReferenceGetValues : IProcessor
    {
        #region IProcessor Members

        [Description("The array object ID."), Category("")]
        [ReadOnly(true)]
        [DisplayName("Array ID")]
        public ObjectID ArrayID { get; private set; }

        [ReadOnly(true)]
        [Description("The first index to retrieve.")]
        [Category("")]
        [DisplayName("First index")]
        public int FirstIndex { get; private set; }

        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Components count")]
        [Description("The number of components to retrieve.")]
        public int Length { get; private set; }

        /// <summary>
        /// Reads in wire order, the ID first and then two 32-bit integers, so reordering these
        /// calls would misread every later field. The properties keep the values from the latest
        /// call.
        /// </summary>
        public void Parse(BigEndianReader reader)
        {
            this.ArrayID = reader.ReadObjectID();
            this.FirstIndex = reader.ReadInt32();
            this.Length = reader.ReadInt32();
        }

        #endregion

        /// <summary>
        /// Returns a fixed label that is the same for every instance, whatever values were parsed.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ArrayReference", "GetValues");
        }
    }
}
