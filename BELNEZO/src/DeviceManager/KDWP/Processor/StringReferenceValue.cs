/*
 * Decodes the argument of a StringReference Value command. Parse reads one object ID naming the
 * string object into StringObjectID, and ToString returns a fixed label for display.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly( true )]
    public class StringReferenceValue : IProcessor
    {
        [DisplayName( "String ID" ),
         Description( "The string object ID." ),
         ReadOnly( true ), CategoryAttribute("")]
        public ObjectID StringObjectID
        {
            get;
            private set;
        }

        #region IProcessor Members

        public void Parse( BigEndianReader reader )
        {
            // Reads exactly one object ID and leaves the reader positioned just after it.
            StringObjectID = reader.ReadObjectID();
        }

        public override string ToString()
        {
            return string.Format( "Command Set: {0}, Command: {1}",
                "StringReference", "Value" );
        }

        #endregion
    }
}
