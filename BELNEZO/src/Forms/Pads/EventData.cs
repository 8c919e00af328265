namespace BELNEZO.Forms.Pads
{
    /// <summary>
    /// Structure representing Event.
    /// </summary>
    public class EventData
    {
        /// <summary>
        /// Event type source (phone or skin).
        /// </summary>
        public Source source;
        /// <summary>
        /// Current time.
        /// </summary>
        public long mTime;
        /// <summary>
        /// Timeout to next event.
        /// </summary>
        public long mTimeout;
        /// <summary>
        /// Event DM type (press, release, repeat).
        /// </summary>
        public EventType eventType;
        /// <summary>
        /// Key containing event.
        /// </summary>
        public Key mKey = new Key();
    }
}
