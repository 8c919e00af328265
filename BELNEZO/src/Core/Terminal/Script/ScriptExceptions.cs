/*
 * Holds message texts as string constants; the ones containing {0} are composite format strings
 * that need one argument, for example through string.Format.
 */
namespace BELNEZO.Core.Terminal.Script
{
    public class ScriptExceptions
    {
        /// <summary>
        /// As const fields, these values are copied into calling code at compile time, so edits
        /// only show up once callers are rebuilt.
        /// </summary>
        public const string ScriptFileNotFound = "Script file not found.";
        public const string CanNotConvertToScriptCommand = "Can't convert to script command.";

        /// <summary>
        /// For example, formatting with "#" gives The tag prefix '#' was not found.
        /// </summary>
        public const string TheTagPrefixWasNotFound = "The tag prefix '{0}' was not found.";

        public const string TheATCommandPrefixWasNotFound = "The AT command prefix '{0}' was not found.";

        public const string TheTagParameter_Timeout_MustBeOfTypeInteger =
                "The tag parameter (timeout) must be of type integer.";

        public const string TheTagParameter_Timeout_MustBeOfTypeDouble =
                "The tag parameter (timeout) must be of type double.";

        public const string TheTagParameter_Timeout_MustBeGreaterThen0 =
                "The tag parameter (timeout) must be greater then 0.";

        public const string TheTagWasNotFound = "The tag '{0}' was not found.";
    }
}
