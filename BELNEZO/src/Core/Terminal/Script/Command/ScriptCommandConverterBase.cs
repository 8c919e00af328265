using System;
using System.Linq;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Represents a base class for converting between script command types and
    /// other types. 
    /// </summary>
    public abstract class ScriptCommandConverterBase : IScriptCommandConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCommandConverterBase"/>.
		/// </summary>
        protected ScriptCommandConverterBase()
		{
		}

		/// <summary>
		/// Returns the type of the script command instance.
		/// </summary>
		public virtual Type TargetType
		{
			get
			{
				return typeof(ScriptCommandBase);
			}
		}

        /// <summary>
        /// Determines whether this converter can convert
        /// an object of the specified source type to a script command object.
        /// </summary>
        /// <param name="sourceType">The type to convert from.</param>
        public virtual bool CanConvertFrom(Type sourceType)
        {
            return (sourceType == typeof(string));
        }

        /// <summary>
        /// Determines whether this converter can convert
        /// an string value to a script command object.
        /// </summary>
        /// <param name="value">The <see cref="System.String"/> that represents a script command data.</param>
        public virtual bool CanConvertFromString(string value)
        {
		  if(value == null)
			  throw new ArgumentNullException("value");

          // A throwaway instance is created only to read its prefix and name, so TargetType must
          // have a public parameterless constructor and implement IScriptCommand, or this throws.
          IScriptCommand command = (IScriptCommand)Activator.CreateInstance(this.TargetType);
          // Leading and trailing whitespace is ignored; the match is ordinal-free StartsWith with
          // the current culture, so a line "#CMD1" also matches a command named "CMD".
          return value.Trim().StartsWith(command.CommandPrefix + command.Command);
        }

        /// <summary>
        /// Determines whether this converter can convert
        /// an object to another specified type.
        /// </summary>
        /// <param name="destinationType">The desired type the object is to be converted to.</param>
        public virtual bool CanConvertTo(Type destinationType)
        {
            return (destinationType == typeof(string));
        }

        /// <summary>
        /// Converts a string value to a script command object.
        /// </summary>
        /// <param name="value">The <see cref="System.String"/> to be converted.</param>
		/// <exception cref="System.ArgumentNullException">value parameter is a null reference.</exception>
        /// <exception cref="System.ArgumentException">The string format isn't valid or target script command wasn't 
        /// recognized.</exception>
        public virtual IScriptCommand FromString(string value)
        {
            IScriptCommand command = null;
        
            if(value == null)
                throw new ArgumentNullException("value");

            // Rejecting here keeps LoadData from ever receiving a line of another command type.
            if(!CanConvertFromString(value))
                throw new ArgumentException("Can't convert to script command.", "value");
    
            // A new instance per call, so returned commands never share state.
            command = (IScriptCommand)Activator.CreateInstance(TargetType);
            command.LoadData(value);
            return command;
        }

        /// <summary>
        /// Converts a script command object to its string representation.
        /// </summary>
        /// <param name="value">The target <see cref="IScriptCommand"/> to convert.</param>
        /// <exception cref="System.ArgumentNullException">value parameter is a null reference.</exception>
        /// <returns>
        /// A <see cref="System.String"/> that represents the converted target script command.
        /// </returns>
        public virtual string ToString(IScriptCommand value)
        {
            string returnValue = string.Empty;

            if(value == null)
                throw new ArgumentNullException("value");

            // Parts are appended only when non-empty; an empty command yields an empty string, not
            // null. Command, ATCommand and Comment must not be null.
            if(value.Command.Length > 0)
                returnValue = value.CommandPrefix+value.Command+value.Param;

            // The postfix separates only when something precedes the modem command, e.g. prefix
            // "#", name "SEND", param "1", postfix ":", AT "ATZ" gives "#SEND1:ATZ".
            if(value.ATCommand.Length > 0)
                returnValue = (returnValue.Length > 0 ? returnValue+value.CommandPostfix : "") + value.ATCommand;

            // The comment gets a single space before it only when other text exists, so a
            // comment-only command starts directly with CommentPrefix.
            if(value.Comment.Length > 0)
                returnValue = (returnValue.Length > 0 ? returnValue + " " : string.Empty) + value.CommentPrefix + value.Comment;

            return returnValue;
        }
    }
}
