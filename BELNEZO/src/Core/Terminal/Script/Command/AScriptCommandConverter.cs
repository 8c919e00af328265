/*
 * Supplies ScriptCommandConverterBase with AScriptCommand as the type this converter handles.
 */
using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    public class AScriptCommandConverter : ScriptCommandConverterBase
    {
        public override Type TargetType
        {
            get
            {
                return typeof(AScriptCommand);
            }
        }
    }
}
