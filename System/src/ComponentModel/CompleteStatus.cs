using System.Security; 
using System.Security.Permissions; 

namespace System.ComponentModel {
    /// <summary>
    /// Specifies the status of the asynchronous operation.
    /// </summary>
    public enum CompleteStatus {
        /// <summary>
        /// The asynchronous operation finished successfully
        /// </summary>
        Success,
        /// <summary>
        /// The asynchronous operation was cancelled by the caller
        /// </summary>
        Cancel,
        /// <summary>
        /// The asynchronous operation failed, probably due to radical resource lack or a bug
        /// </summary>
        Failure,
    }

    /// <summary>
    /// Represents the method that will handle the completion of an asynchronous operation.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void CompletedEventHandler(object sender, CompletedEventArgs e);

    /// <summary>
    /// Represents the method that will handle the start of an asynchronous operation.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void StartedEventHandler(object sender, StartedEventArgs e);
}
