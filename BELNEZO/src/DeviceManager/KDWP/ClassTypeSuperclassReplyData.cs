/*
 * Holds the reply data for the ClassType Superclass command. Parse reads one object ID from a
 * big-endian reader into SuperclassID, which the read-only attributes show in a property grid, and
 * ToString names the command set and command.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    class ClassTypeSuperclassReplyData : IProcessor
    {
        [DisplayName("Superclass ID")]
        [ReadOnly(true)]
        [Category("")]
        [Description("The superclass type ID.")]
        public ObjectID SuperclassID { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            SuperclassID = reader.ReadObjectID();
        }

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ClassType", "Superclass");
        }
    }
}
