using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Resources;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    #region IDs

    /// <summary>
    /// Identifies a debuggee VM object.
    /// </summary>
    [TypeConverter(typeof(ObjectIDConverter))]
    [ReadOnly(true)]
    public sealed class ObjectID
    {
        /// <summary>
        /// Wraps a plain int, so an object ID here always holds exactly 32 bits.
        /// </summary>
        public ObjectID(int id)
        {
            // The ID is set only here, so an instance never changes after it is built.
            ID = id;
        }

        /// <summary>
        /// Bytes/IDs used to identify debugee VM objects
        /// </summary>
        [Category(ResourceHelper.Category)]
        [DisplayName("ID")]
        [Description("Object ID.")]
        [ReadOnly(true)]
        public int ID { get; private set; }
    }

    #endregion
}
