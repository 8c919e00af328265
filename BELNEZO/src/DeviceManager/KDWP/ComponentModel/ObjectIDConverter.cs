/*
 * Shows an ObjectID as its ID in uppercase hex padded to at least eight digits, so 255 gives
 * "0x000000FF" and larger IDs print more digits; non-string targets go to TypeConverter.
 */
using System;
using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.ComponentModel
{
    class ObjectIDConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            ObjectID id = (ObjectID)value;

            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            return string.Format("0x{0:X8}", id.ID);
        }
    }
}
