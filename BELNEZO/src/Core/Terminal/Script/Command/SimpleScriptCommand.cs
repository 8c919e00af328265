/*
 * A serializable script command whose Command property always returns the fixed defaultCommand
 * constant and adds nothing else to ScriptCommandBase.
 */
using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    [Serializable]
    public class SimpleScriptCommand : ScriptCommandBase
    {
        private const string defaultCommand = "";
        #region ==== Construction & Serialization ===============================

        public override string Command
        {
            get { return defaultCommand; }
        }
        #endregion
    }
}
