/*
 * Wraps a log message string in a read-only object for property display, with a type converter
 * that turns the wrapper into its message text. The converter casts the value before it checks the
 * target type, so every conversion needs a StringDataWrapper. Requests for any target other than
 * string go to the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.Forms.Tools
{
    class StringDataWrapperConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            StringDataWrapper str = (StringDataWrapper)value;

            if (destinationType != typeof(string))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            // A null message formats to an empty string.
            return string.Format("{0}", str.Data);
        }
    }

    [TypeConverter(typeof(StringDataWrapperConverter)), ReadOnly(true)]
    class StringDataWrapper
    {
        #region Public Methods

        public StringDataWrapper(String data)
        {
            this.Data = data;
        }

        #endregion

        [Category("1. Log Message"), ReadOnly(true), DisplayName("Log Message"), Description("Log Message.")]
        public String Data { get; private set; }

        public override string ToString()
        {
            return Data;
        }
    }
}
