/*
 * Immutable wrapper for a 64-bit field ID whose private setter is called only from the
 * constructor. FieldIDConverter, named in the TypeConverter attribute, controls how it converts
 * and displays.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    /// <summary>
    /// Field ID
    /// </summary>
    [ReadOnly(true)]
    [TypeConverter(typeof(FieldIDConverter))]
    public sealed class FieldID
    {
        public FieldID(long id)
        {
            this.ID = id;
        }

        [Description("Field ID.")]
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("ID")]
        public long ID { get; private set; }
    }

}
