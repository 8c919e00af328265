using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Resources;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    /// <summary>
    /// ObjectReference.SetValues
    /// Sets the value of one or more instance fields.
    /// </summary>
    [ReadOnly(true)]
    public class ObjectReferenceSetValues : IProcessor
    {
        /// <summary>
        /// The object ID.
        /// </summary>
        [Category(ResourceHelper.Category)]
        [DisplayName("Thread ID")]
        [Description("The object ID.")]
        [ReadOnly(true)]
        public ObjectID ObjectID { get; private set; }
        /// <summary>
        /// The number of fields to set.
        /// </summary>
        [Category(ResourceHelper.Category)]
        [DisplayName("Fields count")]
        [Description("The number of fields to set.")]
        [ReadOnly(true)]
        public int ValuesCount { get; private set; }
                
        #region IProcessor Members

        public void Parse(BigEndianReader reader)
        {
            // The object ID comes first in the packet and the field count follows, so these two
            // reads must keep this order.
            ObjectID = reader.ReadObjectID();
            // Only the count is read here; the field ID and value pairs after it are left unread
            // in the reader.
            ValuesCount = reader.ReadInt32();
        }
        #endregion

        /// <summary>
        /// Shows the command set and command name only, leaving the object ID and field count to
        /// the property grid.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ObjectReference", "SetValues");

        }
    }
}
