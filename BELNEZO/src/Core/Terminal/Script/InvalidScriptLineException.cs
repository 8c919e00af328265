using System;

namespace BELNEZO.Core.Terminal.Script
{
    /// <summary>
    /// Raised when a script line cannot be converted or executed; the inner exception tells why.
    /// </summary>
    [Serializable]
    public class InvalidScriptLineException : Exception
    {
        public InvalidScriptLineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
