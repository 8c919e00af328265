/*
 * Holds one exception given at construction and hands it back unchanged from GetException.
 */
namespace BELNEZO.Core.Terminal.Script
{
    using System;

    [Serializable]
    public class ScriptErrorEventArgs
    {
        /// <summary>
        /// Null is accepted and returned as is.
        /// </summary>
        private readonly Exception exception;

        public ScriptErrorEventArgs(Exception exception)
        {
            this.exception = exception;
        }

        public Exception GetException()
        {
            return exception;
        }
    }
}
