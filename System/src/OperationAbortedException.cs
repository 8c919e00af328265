namespace System
{
    using System;

    /// <summary>
    /// The exception that is thrown when the execution of an operation is aborted explicitly.
    /// </summary>
    [Serializable]
    public class OperationAbortedException : SystemException
    {
		/// <summary>
        /// Initializes a new instance of the OperationAbortedException class.
        /// </summary>
        public OperationAbortedException() : base("Operation aborted.")
        {
              
        }
	    
        /// <summary>
        /// Initializes a new instance of the OperationAbortedException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public OperationAbortedException(string message)  : base(message)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the OperationAbortedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public OperationAbortedException(string message, Exception innerException) : base(message, innerException)
        { 
        }

        /// <summary>
        /// Initializes a new instance of the OperationAbortedException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected OperationAbortedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
