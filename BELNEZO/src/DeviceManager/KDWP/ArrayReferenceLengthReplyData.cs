/*
 * Read-only reply data whose Parse reads one big-endian 32-bit integer as the array length, shown
 * in a property grid.
 */
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    class ArrayReferenceLengthReplyData : BELNEZO.DeviceManager.KDWP.Processor.IProcessor
    {
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Length")]
        [DescriptionAttribute("The length of the array.")]
        public int ArrayLength { get; private set; }

        #region IProcessor Members

        public void Parse(BELNEZO.DeviceManager.KDWP.Utilites.BigEndianReader reader)
        {
            this.ArrayLength = reader.ReadInt32();
        }

        #endregion

        public override string ToString()
        {
            // The label is fixed and does not include the parsed length.
            return string.Format("Command Set: {0}, Command: {1}",
                "ArrayReference",
                "Lengt");
        }
    }
}
