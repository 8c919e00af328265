using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    /// <summary>
    /// A information about location only filter.
    /// </summary>
    [TypeConverter(typeof (ExpandableObjectConverter))]
    [ReadOnly(true)]
    public class EventRequestSetLocationOnlyData : EventRequestSetEmptyData
    {
        [DisplayName("Required location")]
        [Category("")]
        [ReadOnly(true)]
        [Description("Required location")]
        public LocationData Location { get; private set; }

        /// <summary>
        /// The location is stored as given, with no null check.
        /// </summary>
        public EventRequestSetLocationOnlyData(LocationData location)
        {
            Location = location;
        }

        /// <summary>
        /// Returns an empty display string.
        /// </summary>
        /// <returns>Display string</returns>
        public override string ToString()
        {
            // An empty string, presumably so the expandable property grid row shows no summary
            // text.
            return string.Empty;
        }
    }
}
