/*
 * Property converter that shows Int32 values as 0x-prefixed, eight-digit uppercase hex.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BELNEZO.DeviceManager.KDWP.ComponentModel
{
    class Int32HexConverter : Int32Converter
    {
        #region TypeConverter Members

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The cast runs before the type check, so value must be a boxed int for any
            // destination type.
            int intValue = (int)value;
            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            // E.g. 255 gives 0x000000FF, and -1 gives 0xFFFFFFFF.
            return string.Format("0x{0:X8}", intValue);
        }

        #endregion
    }
}
