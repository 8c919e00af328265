/*
 * Shows byte values as hex text: a boxed byte converted to string becomes "0x" plus two uppercase
 * digits, so 10 gives "0x0A", and other target types go to ByteConverter.
 */
using System;
using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.ComponentModel
{
    class ByteHexConverter : ByteConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            byte b = (byte)value;

            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            return string.Format("0x{0:X2}", b);
        }
    }
}
