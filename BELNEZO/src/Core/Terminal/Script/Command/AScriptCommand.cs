using System;
using System.Threading;
using System.Globalization;


namespace BELNEZO.Core.Terminal.Script.Command
{
    /// <summary>
    /// Represents the class for representing the Wait behavior.
    /// </summary>
    [Serializable]
    public class AScriptCommand :
       ScriptCommandBase
    {
        /// <summary>
        /// Represents the command
        /// </summary>
        private const string defaultCommand = "a";

        /// <summary>
        /// Represents the default parameter value.
        /// </summary>
        protected readonly String defaultParam = "3";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AScriptCommand"/> class.
        /// </summary>
        public AScriptCommand()
            : base()
        {
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets a hardcoded command value.
        /// </summary>
        public override string Command
        {
            get
            {
                return defaultCommand;
            }
        }

        /// <summary>
        /// Gets the timeout parameter in seconds.
        /// </summary>
        public override string Param
        {
            get
            {
                return ((string.IsNullOrEmpty(param)) ? defaultParam : param);
            }
            set
            {
                if (param != value)
                {
                    NotifyBeforeChanged();
                    param = (string.IsNullOrEmpty(value)) ? defaultParam : value;
                    NotifyParamChanged();
                    NotifyAfterChanged();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes an AScriptCommand.
        /// 
        /// Tag parameter must be a double.
        /// </summary>
        /// <param name="scriptExecutor">The scriptExecutor from which this instance gets invoked.</param>
        /// <param name="atCommandExecutor">The atCommandExecutor to use, to execute the specified 
        /// ScriptCommand.</param>
        public override void Execute(IScriptExecutor scriptExecutor,
            IATCommandExecutor atCommandExecutor, IATResponseReceiver atResponseReceiver)
        {
            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ".";

            double timeout = Double.Parse(defaultParam);

            // Timeout is an optional parameter.
            if (Param.Length > 0)
            {
                if (!double.TryParse(Param.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                    numberFormat.NumberDecimalSeparator),
                    NumberStyles.AllowDecimalPoint 
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.Float, 
                    numberFormat,
                    out timeout))
                {
                    throw new FormatException("The tag parameter (timeout) must be of type double.");
                }

                int millisecondsTimeOut = (timeout >= 0) ? Convert.ToInt32(timeout * 1000) : -1;
                WaitForResponse(millisecondsTimeOut, atResponseReceiver);

                base.Execute(scriptExecutor, atCommandExecutor, atResponseReceiver);
            }
        }

        private string WaitForResponse(int millisecondsTimeOut, IATResponseReceiver atResponseReceiver)
        {
            string answer = string.Empty;
            DateTime futureTime = DateTime.Now.AddMilliseconds(millisecondsTimeOut);
            while (DateTime.Now < futureTime && !atResponseReceiver.ReceiveATResponse(out answer))
            {
            }
            return answer;
        }
        #endregion
    }
}
