/*
 * Script command "r" repeats the inherited W command as many times as its parameter says, with "1"
 * as the default count.
 */
using System;

namespace BELNEZO.Core.Terminal.Script.Command
{
    [Serializable]
    public class RScriptCommand : WScriptCommand
    {
        private const string defaultCommand = "r";

        public override string Command
        {
            get
            {
                return defaultCommand;
            }
        }

        protected readonly string defaultParam = "1";

        public override string Param
        {
            get
            {
                if (!string.IsNullOrEmpty(param))
                {
                    return param;
                }

                return defaultParam;
            }
            set
            {
                if (param != value)
                {
                    NotifyBeforeChanged();

                    // Null or empty input stores "1", so the getter never returns an empty string
                    // and Execute always enters its loop branch.
                    param = string.IsNullOrEmpty(value) ? defaultParam : value;

                    NotifyParamChanged();
                    NotifyAfterChanged();
                }
            }
        }

        public override void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
        {
            // The count starts at 1, but TryParse overwrites it from Param before the loop runs.
            int count = int.Parse(defaultParam);

            if (this.Param.Length > 0)
            {
                if (!int.TryParse(this.Param, out count))
                {
                    throw new FormatException("The tag parameter (timeout) must be of type integer.");
                }

                // For Param "4" the base command runs four times, "0" or a negative count runs it
                // no times, and a non-integer such as "x" throws FormatException before any run.
                for (int i = 0; i < count; i++)
                {
                    // Each pass sets the inherited parameter to "3.0" through the base property
                    // before running the base command.
                    base.Param = "3.0";
                    base.Execute(scriptExecutor, atCommandExecutor, atResponseReceiver);
                }
            }
        }
    }
}
