/*
 * Read-only event payload holding a request ID and a name, both set once by the constructor. Its
 * attributes make it expandable and read-only in a property grid.
 */
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    [ReadOnly(true)]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public sealed class EventMidletDeathtData : EventCompositeEmptyData
    {
        public EventMidletDeathtData(int requestID, string middletName)
        {
            this.RequestID = requestID;
            this.MiddletName = middletName;
        }

        /// <summary>
        /// Request id that generated this event
        /// </summary>
        [ReadOnly(true)]
        [Description("Request that generated event.")]
        [CategoryAttribute("")]
        [DisplayName("Request ID")]
        public int RequestID { get; private set; }

        /// <summary>
        /// Name of the midlet
        /// </summary>
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Middlet Name")]
        [Description("JNI signature of the dying Midlet.")]
        public String MiddletName { get; private set; }

        /// <summary>
        /// Returns an empty string, so a property grid row or any text built from this object shows
        /// nothing for it.
        /// </summary>
        public override string ToString()
        {
            return String.Empty;
        }
    }
}
