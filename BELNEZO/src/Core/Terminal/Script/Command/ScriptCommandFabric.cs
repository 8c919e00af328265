/*
 * Turns one script line into a command object by offering it to a fixed, ordered set of converters
 * and keeping the best match. It also holds the help text that describes the script syntax. Parse
 * is static and uses only the shared converter array, so no instance is needed. A caller passes a
 * line and gets back either a command or an exception. A null line raises ArgumentNullException
 * before any converter is consulted, and a line that no converter accepts raises an exception
 * carrying the unknown-tag message.
 */
using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Fabric for script commands.
    /// </summary>
    public class ScriptCommandFabric
    {
        private const string BadATCommand = "Bad AT command.";
        private const string TagPrefixIsPresentButTagDoesNotExist = "Tag prefix is present but tag does not exist.";
        /// <summary>
        /// Message of the plain Exception thrown by Parse when no converter accepts the line; a
        /// caller catching it sees only this text, not the offending line.
        /// </summary>
        private const string UnknownTagAtScriptLine = "Unknown tag.";

        /// <summary>
        /// Protected so the type cannot be created from outside; everything it offers is static,
        /// and only a derived type can call this.
        /// </summary>
        protected ScriptCommandFabric()
        {
        }

        /// <summary>
        /// preparing instantiation of all convertors.
        /// </summary>
        protected static IScriptCommandConverter[] Convertors = new IScriptCommandConverter[]
                                                                    {
                                                                        new SimpleScriptCommandConverter(),
                                                                        new AScriptCommandConverter(),
                                                                        new RScriptCommandConverter(),
                                                                        new SScriptCommandConverter(),
                                                                        new TScriptCommandConverter(),
                                                                        new WScriptCommandConverter()
                                                                    };

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static IScriptCommand Parse(string value)
        {
            // Stays null until some converter accepts the line, so null after the loop is what
            // signals an unknown tag.
            IScriptCommand processedCommand = null;

            // Checked before the loop so no converter ever receives null; the simple converter
            // trims the value without a null check of its own.
            if (value == null)
                throw new ArgumentNullException("value");

            // Trying to convert from string to ANY supported command.
            foreach(IScriptCommandConverter convertor in Convertors)
            {
                // Every converter is asked in array order, even after a match, because several may
                // accept the same line; the simple converter accepts any line whose trimmed text
                // does not start with its command prefix.
                if (convertor.CanConvertFromString(value))
                {
                    IScriptCommand command = convertor.FromString(value);

                    // Keeps the candidate whose Command text is strictly longer, so the most
                    // specific match wins, while on equal length the earlier converter in the
                    // array keeps its place; for example, accepted results with Command lengths 1,
                    // 2 and 2 leave the second one chosen.
                    if (processedCommand == null || (processedCommand != null && command.Command.Length > processedCommand.Command.Length))
                    {
                        processedCommand = command;
                    }
                }
            }

            // Null here only when every converter declined the line.
            if (processedCommand == null)
                throw new Exception(UnknownTagAtScriptLine);
            else 
                return processedCommand;
        }

        #region ScriptCommandInfo static field
        /// <summary>
        /// Static message describing available script commands
        /// </summary>
        public static readonly string ScriptCommandInfo = "# # - commented line                                                            \r\n" +
                                                          "# !<tag>[=<command>] - tagged modem command                                     \r\n" +
                                                          "# <command> - simple modem command                                              \r\n" +
                                                          "#                                                                               \r\n" +
                                                          "# Tags are,                                                                     \r\n" +
                                                          "#                                                                               \r\n" +
                                                          "# “t” - Perform  a  timeout  (in seconds)  before  sending   the  modem  command\r\n" +
                                                          "#       specified.  If no command is specified,  just wait for a time  and apply\r\n" +
                                                          "#       the next command line.                                                  \r\n" +
                                                          "# “a” - Wait for  a modem response before sending the modem  command  (if  it is\r\n" +
                                                          "#       specified).                                                             \r\n" +
                                                          "# “w” - Send command  (if it is specified)  and wait  for a modem response  or a\r\n" +
                                                          "#       timeout (in seconds) before applying the next command line.             \r\n" +
                                                          "# “r” - Repeat command for  a number of  times specified,  each time wait  for a\r\n" +
                                                          "#       modem response.                                                         \r\n" +
                                                          "# “s” - Stop the script file execution.                                         \r\n" +
                                                          "#                                                                               \r\n" +
                                                          "# For example:                                                                  \r\n" +
                                                          "# !t3                                                                           \r\n" +
                                                          "# !w=ati                                                                        \r\n" +
                                                          "# atdp5550123                                                                   \r\n" +
                                                          "# !a=ath                                                                        \r\n" +
                                                          "# !r5=ati                                                                       \r\n" +
                                                          "# !s                                                                            \r\n" +
                                                          "\r\n";
        #endregion
    }
}
