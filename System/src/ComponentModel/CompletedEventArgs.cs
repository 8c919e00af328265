namespace System.ComponentModel {
    /// <summary>
    /// Provides data for the <see cref="CompletedEventHandler"/>: how the asynchronous operation ended.
    /// </summary>
    public class CompletedEventArgs : EventArgs {
        private readonly CompleteStatus status;
        private readonly Exception error;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompletedEventArgs"/> class.
        /// </summary>
        public CompletedEventArgs(CompleteStatus status, Exception error) {
            this.status = status;
            this.error = error;
        }

        /// <summary>
        /// Gets the status the operation ended with.
        /// </summary>
        public CompleteStatus Status {
            get { return status; }
        }

        /// <summary>
        /// Gets the exception that made the operation fail, or null.
        /// </summary>
        public Exception Error {
            get { return error; }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="StartedEventHandler"/>.
    /// </summary>
    public class StartedEventArgs : EventArgs {
    }
}
