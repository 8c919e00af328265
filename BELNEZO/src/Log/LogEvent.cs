using System;
using BELNEZO.DeviceManager.KDWP;
using System.ComponentModel;

namespace BELNEZO.Log
{
    /// <summary>
    /// Represents a log event.
    /// </summary>
    [Serializable, ReadOnly(true)]
    public class LogEvent
    {
        /// <summary>
        /// The date and time format used when formatting log events.
        /// </summary>
        private const string dateTimeFormat = "dd-MM-yyyy HH:mm:ss";

        /// <summary>
        /// The padding character used when formatting log events.
        /// </summary>
        private const char paddingChar = ' ';

        private const string STRING_PATTERN = "{0} {1} {2} {3}";
        private const int totalStreamLevelNameWidth = 11;

        //Stream Name
        private const int totalStreamNameWidth = 8;

        /// <summary>Holds the level of the log event.</summary>
        private readonly LogStreamLevel level;

        /// <summary>The level name</summary>
        private string levelName = null;

        /// <summary>Holds the logged message.</summary>
        private readonly string message;

        /// <summary>Holds the file line at which the log event was generated.</summary>
        private readonly int sourceFileLine;

        /// <summary>Holds the file name where the log event was generated.</summary>
        private readonly string sourceFileName;

        /// <summary>Holds the stream that generated the log event.</summary>
        private readonly LogStream stream;

        /// <summary>The Stream name that will be shown to the user</summary>
        private string streamName = null;

        /// <summary>Holds when the log event was generated.</summary>
        private readonly DateTime time;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEvent"/> class.
        /// </summary>
        /// <param name="stream">The log stream that generated the log event.</param>
        /// <param name="level">The level of the log event.</param>
        /// <param name="time">The time the log event was generated.</param>
        /// <param name="message">The message of the log event.</param>
        public LogEvent(LogStream stream, LogStreamLevel level, DateTime time, string message)
            : this(stream, level, time, message, String.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEvent"/> class.
        /// </summary>
        /// <param name="stream">The log stream that generated the log event.</param>
        /// <param name="level">The level of the log event.</param>
        /// <param name="time">The time the log event was generated.</param>
        /// <param name="message">The message of the log event.</param>
        /// <param name="file">The file name of the source file where the log event was generated.</param>
        /// <param name="line">The line number in the source file where the log event was generated.</param>
        public LogEvent(LogStream stream, LogStreamLevel level, DateTime time, string message, string file, int line)
        {
            this.stream = stream;
            this.level = level;
            this.time = time;
            this.message = message;
            sourceFileName = file;
            sourceFileLine = line;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LogEvent"/> class.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <param name="fromPhone">Is the packet sent from KDWP Phone?</param>
        public LogEvent(JdwpPacket packet, bool fromPhone)
        {
            this.time = DateTime.Now;
            this.Packet = packet;
            this.FromPhone = fromPhone;
        }

        /// <summary>
        /// Gets the log stream that generated the log event.
        /// </summary>
        [Browsable(false)]
        public LogStream Stream
        {
            get { return stream; }
        }

        /// <summary>
        /// Gets the name of the log stream that generated the log event.
        /// </summary>
        [ReadOnly(true), DisplayName("Stream")]
        [CategoryAttribute("1. Packet Data"), Description("Stream.")]
        public string StreamName
        {
            get
            {
                if (streamName == null || streamName.Equals(String.Empty))
                    switch (Stream)
                    {
                        case LogStream.Unknown:
                            streamName = "Unknown";
                            break;
                        case LogStream.Debug:
                            streamName = "Debug";
                            break;
                        case LogStream.Kernel:
                            streamName = "Kernel";
                            break;
                        case LogStream.KernelExt:
                            streamName = "Kernel";
                            break;
                        case LogStream.Internal:
                            streamName = "Internal";
                            break;
                        default:
                            streamName = Stream.ToString();
                            break;
                    }
                return streamName;
            }
        }

        /// <summary>
        /// Gets the level of the log event.
        /// </summary>
        [Browsable(false)]
        public LogStreamLevel Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets the Level Name
        /// </summary>
        [CategoryAttribute("1. Packet Data"), Description("Level."), ReadOnly(true), DisplayName("Level")]
        public string LevelName
        {
            get
            {
                if (levelName == null || levelName.Equals(String.Empty))
                    switch (Level)
                    {
                        case LogStreamLevel.Failure:
                            levelName = "Failure";
                            break;
                        case LogStreamLevel.Error:
                            levelName = "Error";
                            break;
                        case LogStreamLevel.Warning:
                            levelName = "Warning";
                            break;
                        case LogStreamLevel.Notice:
                            levelName = "Notice";
                            break;
                        case LogStreamLevel.Information:
                            levelName = "Information";
                            break;
                        case LogStreamLevel.Debug:
                            levelName = "Debug";
                            break;
                        case LogStreamLevel.Trace:
                            levelName = "Trace";
                            break;
                        case LogStreamLevel.Custom:
                            levelName = "Custom";
                            break;
                        default:
                            levelName = Level.ToString();
                            break;
                    }
                return levelName;
            }
        }

        /// <summary>
        /// Gets the time the log event was generated.
        /// </summary>
        [CategoryAttribute("1. Packet Data"), Description("Time."), ReadOnly(true), DisplayName("Time")]
        public DateTime Time
        {
            get { return time; }
        }

        /// <summary>
        /// Gets the message of the log event.
        /// </summary>
        [CategoryAttribute("1. Packet Data"), Description("Message."), ReadOnly(true), DisplayName("Message")]
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Gets the file name of the source file where the log event was generated.
        /// </summary>
        [CategoryAttribute("1. Packet Data"), Description("Source file name."), ReadOnly(true), DisplayName("Source file name")]
        public string SourceFileName
        {
            get { return sourceFileName; }
        }

        /// <summary>
        /// Gets the line number in the source file where the log event was generated.
        /// </summary>
        [CategoryAttribute("1. Packet Data"), Description("Source file line."), ReadOnly(true), DisplayName("Source file line")]
        public int SourceFileLine
        {
            get { return sourceFileLine; }
        }

        /// <summary>
        /// Gets the location where the log event was generated as a string.
        /// </summary>
        [Browsable(false)]
        public string Location
        {
            get
            {
                string location = string.Empty;

                if (!String.IsNullOrEmpty(sourceFileName))
                {
                    location = sourceFileName;
                    if (sourceFileLine > 0)
                        location += String.Format(" ({0})", sourceFileLine);
                }

                return location;
            }
        }

        /// <summary>
        /// Gets the location where the log event was generated as a descriptive string.
        /// </summary>
        [Browsable(false)]
        public string LocationDescription
        {
            get
            {
                string location = String.Empty;

                if (!String.IsNullOrEmpty(sourceFileName))
                {
                    location += "file " + sourceFileName;
                    if (sourceFileLine > 0) location += ", line " + sourceFileLine;
                }
                return location;
            }
        }

        /// <summary>
        /// Gets the date and time formatting.
        /// </summary>
        [Browsable(false)]
        public static string DateTimeFormat
        {
            get { return dateTimeFormat; }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current <see cref="Object"/>.</returns>
        public override string ToString()
        {
            if (Packet == null)
            {
                return string.Format(STRING_PATTERN,
                Time.ToString(dateTimeFormat),
                StreamName.PadRight(totalStreamNameWidth, paddingChar),
                LevelName.PadRight(totalStreamLevelNameWidth, paddingChar),
                Message);
            }
            else
            {
                return string.Format(STRING_PATTERN,
                Time.ToString(dateTimeFormat),
                @"KDWP".PadRight(totalStreamNameWidth, paddingChar),
                (FromPhone ? ">" : "<").PadRight(totalStreamLevelNameWidth, paddingChar),
                Packet.ToString());
            }
        }

        #region KDWP log

        [Browsable(false)]
        public JdwpPacket Packet { get; private set; }

        [Browsable(false)]
        public bool FromPhone { get; private set; }

        #endregion
    }
}
