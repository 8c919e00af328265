/*
 * Holds reply data with a type tag and a type ID, filled by Parse and shown read-only in a
 * property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    /// <summary>
    /// Object reference type data
    /// </summary>
    [ReadOnly(true)]
    internal class ObjectReferenceReferenceTypeReplyData : Processor.IProcessor
    {
        #region Properties

        /// <summary>
        /// Runtime type tag
        /// </summary>
        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Type tag")]
        [Description("Kind of following reference type.")]
        public TypeTag RefTypeTag
        {
            get;
            private set;
        }


        [DescriptionAttribute("The runtime reference type.")]
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("type ID")]
        public ObjectID TypeID
        {
            get;
            private set;
        }

        #endregion

        #region IProcessor Members
        /// <summary>
        /// Reads one byte for the tag, then an object ID; this order must match the stream. The
        /// byte is cast to TypeTag without a check, so unknown tag values pass through.
        /// </summary>
        public void Parse(KDWP.Utilites.BigEndianReader reader)
        {
            byte n = reader.ReadByte();

            this.RefTypeTag = (TypeTag)n;
            this.TypeID = reader.ReadObjectID();
        }

        /// <summary>
        /// A fixed label that does not depend on the parsed values.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ObjectReference", "ReferenceType");
        }

        #endregion
    }
}
