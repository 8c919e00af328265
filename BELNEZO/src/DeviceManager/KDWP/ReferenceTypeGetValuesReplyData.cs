/*
 * Parser that reads only the leading 32-bit big-endian value count and leaves any bytes after it
 * unread. ToString returns a fixed command set and command label, and ValuesCount keeps the most
 * recently parsed count.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    class ReferenceTypeGetValuesReplyData : BELNEZO.DeviceManager.KDWP.Processor.IProcessor
    {
        [ReadOnly(true)]
        [Category("")]
        [DisplayName("Values count")]
        [Description("The number of values returned.")]
        public int ValuesCount { get; private set; }

        #region IProcessor Members

        public void Parse(BigEndianReader reader)
        {
            this.ValuesCount = reader.ReadInt32();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ReferenceType", "GetValues");
        }
    }
}
