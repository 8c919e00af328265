using System; 

namespace System {
    /// <summary>
    /// Represents the method that is called when an asynchronous operation completes.
    /// </summary>
    /// <param name="error">
    /// An <see cref="Exception"/> if an error has occured, null otherwise
    /// </param>
    /// <param name="cancelled">
    /// A boolean specifying whether or not the operation was cancelled
    /// </param>
    /// <param name="args">
    /// An array containing parameters that were passed to asynchronous operation
    /// </param>
    /// <param name="result">
    /// A result of this asynchronous operation, null if none
    /// </param>
    public delegate void AsyncCompleteCallback(Exception error, bool cancelled,
        object[] args, object result);
}
