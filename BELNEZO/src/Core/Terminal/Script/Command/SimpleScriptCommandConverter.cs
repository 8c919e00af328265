using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Converter for simple script commands.
    /// </summary>
    public class SimpleScriptCommandConverter : ScriptCommandConverterBase
    {
        /// <summary>
        /// Gets the type of the target.
        /// </summary>
        /// <value>The type of the target.</value>
        public override Type TargetType
        {
            get { return typeof(SimpleScriptCommand); }
        }

        /// <summary>
        /// Determines whether this convertor can convert from string specified value.
        /// </summary>
        /// <param name="value">String representation of command.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can convert from string the specified value; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvertFromString(string value)
        {
            // The base call's result is discarded; it runs only for whatever checks the base
            // performs.
            base.CanConvertFromString(value);

            IScriptCommand cmd = (IScriptCommand)Activator.CreateInstance(TargetType);

            // A line counts as simple only if, after trimming, it does not begin with the command
            // prefix, so every tagged line falls to the tag converters. A throwaway instance is
            // created only to read that prefix.
            return !value.Trim().StartsWith(cmd.CommandPrefix);
        }
    }
}
