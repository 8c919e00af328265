/*
 * Decodes the argument of a ClassType Superclass command. Parse reads one object ID into ClassID,
 * and ToString returns a fixed command label for display that does not depend on the parsed value.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly( true )]
    public class ClassTypeSuperclass : IProcessor
    {
        [DisplayName( "Class ID" ),
         Description( "The class type ID." ),
         ReadOnly( true ), CategoryAttribute("")]
        public ObjectID ClassID
        {
            get;
            private set;
        }


        #region IProcessor Members

        public void Parse( BigEndianReader reader )
        {
            ClassID = reader.ReadObjectID();
        }

        /// <summary>
        /// The label is the same for every instance, so the parsed ClassID appears only through its
        /// property in the grid.
        /// </summary>
        public override string ToString()
        {
            return string.Format( "Command Set: {0}, Command: {1}",
                "ClassType", "Superclass" );
        }

        #endregion
    }
}
