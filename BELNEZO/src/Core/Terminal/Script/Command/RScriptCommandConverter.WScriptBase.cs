/*
 * Reuses WScriptCommandConverter unchanged but reports RScriptCommand as its target type.
 */
using System;
using BELNEZO.Communication.Layers.AT.Command.Parser;

namespace BELNEZO.Core.Terminal.Script.Command
{
    public class RScriptCommandConverter : WScriptCommandConverter
    {
        public override Type TargetType
        {
            get
            {
                return typeof(RScriptCommand);
            }
        }
    }
}
