using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Command converter for "r" command.
    /// </summary>
    public class RScriptCommandConverter : ScriptCommandConverterBase
    {
        /// <summary>
        /// Gets the type of the target (target class to convert to).
        /// </summary>
        /// <value>The type of the target.</value>
        public override Type TargetType
        {
            // Only the target type is supplied; accepting and parsing the "r" tag are left to
            // ScriptCommandConverterBase.
            get { return typeof(RScriptCommand); }
        }
    }
}
