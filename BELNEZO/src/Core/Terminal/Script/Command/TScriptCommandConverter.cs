using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Binds the base conversion logic to TScriptCommand; prefix matching and loading come from
    /// that type.
    /// </summary>
    public class TScriptCommandConverter : ScriptCommandConverterBase
    {
        /// <summary>
        /// Returns the type of the script command instance.
        /// </summary>
        public override Type TargetType
        {
            get
            {
                return typeof(TScriptCommand);
            }
        }
    }
}
