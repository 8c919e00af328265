/*
 * Reuses ScriptCommandConverterBase behaviour and only fixes TargetType to SScriptCommand.
 */
using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    public class SScriptCommandConverter : ScriptCommandConverterBase
    {
        public override Type TargetType
        {
            get { return typeof(SScriptCommand); }
        }
    }
}
