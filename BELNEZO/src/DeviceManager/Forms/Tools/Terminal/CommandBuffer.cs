namespace BELNEZO.DeviceManager.Forms.Tools.Terminal
{
    /// <summary>
    /// Pairs a command text with where it begins in the input and output lines.
    /// </summary>
    public class CommandBuffer
    {
        #region Construction and initializing methods
        /// <summary>
        /// Positions are stored as given, with no range check against either line.
        /// </summary>
        public CommandBuffer(string command, int inputLineFirshChar, int outputLineFirshChar)
        {
            this.Command = command;
            this.InputLineFirshChar = inputLineFirshChar;
            this.OutputLineFirshChar = outputLineFirshChar;
        }
        #endregion

        #region Properties
        public string Command
        {
            get;
            set;
        }

        /// <summary>
        /// Buffers the first real command char of the input line.
        /// </summary>
        public int InputLineFirshChar
        {
            get;
            set;
        }

        /// <summary>
        /// Buffers the first real command char of the output line.
        /// </summary>
        public int OutputLineFirshChar
        {
            get;
            set;
        }
        #endregion
    }
}
