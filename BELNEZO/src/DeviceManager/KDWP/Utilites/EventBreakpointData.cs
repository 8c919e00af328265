/*
 * Immutable record of a breakpoint event, holding the request ID, the thread that hit it and the
 * location. Its attributes show it read-only and expandable in a property grid.
 */
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ReadOnly(true)]
    public sealed class EventBreakpointData : EventCompositeEmptyData
    {
        public EventBreakpointData(int requestID, ObjectID threadID, LocationData location)
            : base()
        {
            RequestID = requestID;
            ThreadID = threadID;
			Location = location;
        }

        [DisplayName("Request ID")]
        [Description("Request that generated event.")]
        [Category("")]
        [ReadOnly(true)]
        public int RequestID { get; private set; }

        [DisplayName("Thread ID")]
        [Description("Thread that hit breakpoint.")]
        [Category("")]
        [ReadOnly(true)]
        public ObjectID ThreadID { get; private set; }
		
		[DisplayName("Location")]
        [Description("Location hit.")]
        [Category("")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public LocationData Location { get; private set; }

        /// <summary>
        /// An empty string makes the collapsed property-grid row show no summary text, because the
        /// type converter displays ToString.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
