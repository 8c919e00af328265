using System;
using System.Runtime.Serialization;

namespace Emulator {
  /// <summary>
  /// The exceptions that is thrown when a syntax error is found while
  /// parsing the emulator arguments.
  /// </summary>
  [Serializable]
  public class EmulatorSyntaxException : Exception {
    ///<overload>Initializes a new instance of the <see cref="EmulatorSyntaxException"/> class.</overload>
    public EmulatorSyntaxException() {
    }
    /// <summary>
    /// This constructor initializes an EmulatorSyntaxException with the
    /// specificied message that is used as a description of the error.
    /// </summary>
    /// <param name="message">Message containing a description of the error.</param>
    public EmulatorSyntaxException(string message) : base(message) {
    }
    /// <summary>
    /// This constructor initializes an EmulatorSyntaxException with the
    /// specificied message that is used as a description of the error.
    /// </summary>
    /// <param name="message">Message containing a description of the error.</param>
    /// <param name="innerException">Inner exception.</param>
    public EmulatorSyntaxException(string message, Exception innerException) : base(message, innerException) {
    }
    /// <summary>
    /// Initializes the EmulatorSyntaxException serialization.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/></param>
    /// <param name="context">The <see cref="StreamingContext"/></param>
    protected EmulatorSyntaxException(SerializationInfo info, StreamingContext context) : base(info, context) {
    }
  }
}
