namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The expandable converter lets a property grid open the event's fields in place.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(true)]
    public class EventCompositeEmptyData
    {
        [DisplayName("Event kind"),
        Description("Event kind."),
        Category(""),
        ReadOnly(true)]
        public EventKind EventKind { get; set; }

        /// <summary>
        /// Returns a System.String that represents the current System.Object.
        /// </summary>
        /// <returns> A System.String that represents the current System.Object.
        /// </returns>
        public override string ToString()
        {
            // Empty text keeps the collapsed grid row blank, so only the expanded fields show.
            return String.Empty;
        }
    }

    /// <summary>
    /// ClassPrepare signals the completion of preparing a class for execution.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter)), ReadOnly(true)]
    public sealed class EventClassPrepareData : EventCompositeEmptyData
    {
        #region Data Representation

        /// <summary>
        /// The read-only attributes let the grid display but never edit the decoded values.
        /// </summary>
        [DisplayName("Request ID"), Description("Request that generated event"),
        Category(""), ReadOnly(true)]
        public int RequestID { get; private set; }

        [DisplayName("Thread ID"),
        Description("Preparing thread."),
        Category(""),
        ReadOnly(true)]
        public ObjectID ThreadID { get; private set; }

        [DisplayName("Type Kind"),
        Description("Kind of reference type."),
        Category(""),
        ReadOnly(true)]
        public TypeTag RefTypeTag { get; private set; }

        [DisplayName("Type ID"),
        Description("Type being prepared."),
        Category(""),
        ReadOnly(true)]
        public ObjectID TypeID { get; private set; }

        [DisplayName("Signature"),
        Description("Type signature."),
        Category(""),
        ReadOnly(true)]
        public string Signature { get; private set; }

        [DisplayName("Status"),
        Description("Status of type."),
        Category(""),
        ReadOnly(true)]
        public ClassStatus Status { get; private set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the System.Object class.
        /// </summary>        
        public EventClassPrepareData(int requestID, ObjectID threadID, TypeTag refTypeTag, ObjectID typeID, String signature, ClassStatus status)
        {
            // Setters are private, so the constructor is the only place these values are assigned.
            RequestID = requestID;
            ThreadID = threadID;
            RefTypeTag = refTypeTag;
            TypeID = typeID;
            Signature = signature;
            Status = status;
        }

        /// <summary>
        /// Returns a System.String that represents the current System.Object.
        /// </summary>
        /// <returns> A System.String that represents the current System.Object.
        /// </returns>
        public override string ToString()
        {
            // Blank for the same reason as the base type; the fields appear only when expanded.
            return String.Empty;
        }
    }
}
