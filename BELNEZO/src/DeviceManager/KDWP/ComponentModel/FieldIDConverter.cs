/*
 * Shows a FieldID as its ID in uppercase hex padded to at least 16 digits, so ID 255 gives
 * "0x00000000000000FF"; the value must be a FieldID, and non-string targets go to TypeConverter.
 */
using System;
using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.ComponentModel
{
    class FieldIDConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            FieldID id = (FieldID)value;

            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            return string.Format("0x{0:X16}", id.ID);
        }
    }
}
