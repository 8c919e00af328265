/*
 * Script command bound to the keyword "s". Executing it only asks the script executor to break,
 * does nothing when no executor is given, and ignores the AT command executor and response
 * receiver.
 */
using System;
using BELNEZO.Core.Terminal;
using BELNEZO.Core.Terminal.Script;

namespace BELNEZO.Core.Terminal.Script.Command
{
    [Serializable]
    public class SScriptCommand : ScriptCommandBase
	{
        private const string defaultCommand = "s";

        #region ScriptCommandBase Members

        public override string Command
        {
            get { return defaultCommand; }
        }

        public override void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
        {
            if (scriptExecutor != null)
            {
                scriptExecutor.Break();
            }
        }

        #endregion
    }
}
