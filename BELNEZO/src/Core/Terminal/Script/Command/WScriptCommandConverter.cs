#region using

using System;

#endregion using

namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Konvertor za wscript komandi
    /// </summary>
    public class WScriptCommandConverter : ScriptCommandConverterBase
    {		
        /// <summary>
        /// Vraka objektniot tip za konverzija
        /// </summary>
        public override Type TargetType
        {
            // The script system uses this type to pick this converter for WScriptCommand
            // instances.
            get { return typeof (WScriptCommand); }
        }		
    }
}
