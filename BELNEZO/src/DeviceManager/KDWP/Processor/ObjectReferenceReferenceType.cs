/*
 * Decodes an ObjectReference ReferenceType request, whose body Parse reads as a single object ID,
 * into a read-only display property. ToString labels the command set and the command.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class ObjectReferenceReferenceType : IProcessor
    {
        #region PUBLIC PROPS

        [CategoryAttribute(""), DisplayName("Object ID"), Description("The object ID."), ReadOnly(true)]
        public ObjectID ObjectID { get; private set; }

        #endregion

        #region PUBLIC FUNCTIONS

        public void Parse(BigEndianReader reader)
        {
            // Only one object ID is consumed, and anything after it stays unread.
            this.ObjectID = reader.ReadObjectID();
        }

        #endregion

        #region TO STRING

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ObjectReference", "ReferenceType");
        }
        #endregion
    }
}
