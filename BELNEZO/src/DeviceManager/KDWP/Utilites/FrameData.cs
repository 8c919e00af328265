/*
 * Holds a frame's object ID and its location. Both are set once in the constructor and have
 * private setters. ExpandableObjectConverter lets a property grid expand an instance to show both
 * fields.
 */
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    [ReadOnly(true), TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class FrameData
    {
        public FrameData(ObjectID frameID, LocationData location)
        {
            FrameID = frameID;
            Location = location;
        }

        [DisplayName("ID"), CategoryAttribute(""), ReadOnly(true), Description("The ID of this frame.")]
        public ObjectID FrameID { get; private set; }

        [DisplayName("Location"), CategoryAttribute(""), ReadOnly(true), Description("The current location of this frame."),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public LocationData Location { get; private set; }

        public override string ToString()
        {
            // An empty string means a collapsed row in a property grid shows no summary text; the
            // details appear only when the row is expanded.
            return string.Empty;
        }
    }
}
