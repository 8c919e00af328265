/*
 * Defines two script commands, "w" and "t", whose parameter is a timeout in seconds that falls
 * back to "3" when empty. Both parse that parameter as a double, accepting either the current
 * culture's decimal separator or a point, and convert it to milliseconds. The "w" command runs the
 * base command first and then polls the response receiver until it reports a response or the
 * timeout passes. The "t" command sleeps for the timeout first and then runs the base command.
 * Setting Param raises the before, param-changed and after notifications in that order, and only
 * when the value differs.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace BELNEZO.Core.Terminal.Script.Command
{
    #region WScriptCommand

    [Serializable]
    public class WScriptCommand : ScriptCommandBase
    {
        /// <summary>
        /// Keyword returned by Command; TScriptCommand uses "t" in the same way.
        /// </summary>
        private const string defaultCommand = "w";
        protected readonly string defaultParam = "3";

        /// <summary>
        ///     Contructor
        /// </summary>
        public WScriptCommand() { }

        #region Properties/Methods/Events Override from Base-Class for Custom Command

        public override string Command
        {
            get { return defaultCommand; }
        }

        public override string Param
        {
            // Null or empty falls back to the default, so readers of Param never get an empty
            // string.
            get { return (!string.IsNullOrEmpty(param))? param : defaultParam; }
            set
            {
                // Compares against the stored field, not the getter, so assigning "3" while the
                // field is empty still stores "3" and raises all three notifications.
                if (param != value)
                {
                    NotifyBeforeChanged();
                    param = (string.IsNullOrEmpty(value)? defaultParam:value);
                    NotifyParamChanged();
                    NotifyAfterChanged();
                }
            }
        }

        public override void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
        {
            // evaluate wait timeout from WScriptCommands param
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            // A fixed point separator, so the parse result does not depend on the thread culture.
            numberFormatInfo.NumberDecimalSeparator = ".";
            double waitTimeout = Double.Parse(defaultParam);
            
            // The getter above never returns an empty string, so in this class this branch is
            // always taken.
            if (Param.Length > 0)
            {
                // TryParse parameter
                if (!Double.TryParse(Param.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, numberFormatInfo.NumberDecimalSeparator),
                    NumberStyles.Float, numberFormatInfo, out waitTimeout))
                {
                    // Reached for text such as "abc" or "1.2.3". In that case the base command is
                    // not executed.
                    throw new FormatException("The tag parameter (timeout) must be of type double.");
                }

                // The received seconds need to be converted to milliseconds for further processing
                // negative value => -1
                int millisecondsTimeOut = (waitTimeout >= 0) ? Convert.ToInt32(waitTimeout * 1000) : -1;
                
                // Execute AT command
                base.Execute(scriptExecutor, atCommandExecutor, atResponseReceiver);

                // Wait for modem's response
                WaitForResponse(millisecondsTimeOut, atResponseReceiver);
            }
        }
        #endregion Properties/Methods/Events Override from Base-Class for Custom Command

        /// <summary>
        /// Wait for modem's response
        /// 
        /// If no response is received within the timeout then return empty string
        /// </summary>
        /// <param name="millisecondsTimeOut">Timeout</param>
        /// <returns>Return the received answer</returns>
        private string WaitForResponse(int millisecondsTimeOut, IATResponseReceiver atResponseReceiver)
        {
            string answer = string.Empty;

            // For example, "2.5" gives a deadline 2500 ms ahead. A negative parameter gives -1,
            // which puts the deadline in the past, so the loop body never runs and the empty
            // string is returned.
            DateTime waitUntilTime = DateTime.Now.AddMilliseconds(millisecondsTimeOut);
            // check for complete modem response or wait until timeout is reached
            while (DateTime.Now < waitUntilTime)
            {
                // Polls in a tight loop with no pause between calls. After a timeout, answer holds
                // whatever the last unsuccessful call wrote to it.
                if (atResponseReceiver.ReceiveATResponse(out answer))
                    break;
            }

            return answer;
        }
    }

    #endregion WScriptCommand

    #region TScriptCommand

    [Serializable]
    public class TScriptCommand : ScriptCommandBase
    {
        private const string defaultCommand = "t";
        protected readonly string defaultParam = "3";

        /// <summary>
        ///     Contructor
        /// </summary>
        public TScriptCommand() { }

        #region Properties/Methods/Events Override from Base-Class for Custom Command

        public override string Command
        {
            get { return defaultCommand; }
        }

        public override string Param
        {
            get { return (!string.IsNullOrEmpty(param)) ? param : defaultParam; }
            set
            {
                if (param != value)
                {
                    NotifyBeforeChanged();
                    // Stores the default for null or empty input, matching the getter.
                    param = (string.IsNullOrEmpty(value) ? defaultParam : value);
                    NotifyParamChanged();
                    NotifyAfterChanged();
                }
            }
        }

        public override void Execute(IScriptExecutor scriptExecutor, IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
        {
            // evaluate wait timeout from TScriptCommands param
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            numberFormatInfo.NumberDecimalSeparator = ".";
            double waitTimeout = Double.Parse(defaultParam);
            
            if (Param.Length > 0)
            {
                // TryParse parameter
                if (!Double.TryParse(Param.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, numberFormatInfo.NumberDecimalSeparator),
                    NumberStyles.Float, numberFormatInfo, out waitTimeout))
                {
                    throw new FormatException("The tag parameter (timeout) must be of type double.");
                }
                // Unlike the "w" command, a negative timeout is rejected here. Zero passes and
                // causes no delay.
                if (waitTimeout < 0)
                {
                    throw new Exception("The tag parameter (timeout) must be greater then 0.");
                }
                
                // The received seconds need to be converted to milliseconds for further processing
                int milisecondsTimeOut = Convert.ToInt32(waitTimeout * 1000);
                // Blocks the calling thread before the base command runs. For example, "0,5" under
                // a comma-decimal culture becomes "0.5" and sleeps 500 ms. Convert.ToInt32 throws
                // OverflowException once the milliseconds exceed Int32.MaxValue, that is, above
                // roughly 2147483 seconds.
                Thread.Sleep(milisecondsTimeOut);
            }

            // Execute AT command
            base.Execute(scriptExecutor, atCommandExecutor, atResponseReceiver);
        }

        #endregion Properties/Methods/Events Override from Base-Class for Custom Command

    }

    #endregion TScriptCommand

}
