namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    using System;
    using System.ComponentModel;
    using Processor = BELNEZO.DeviceManager.KDWP.Processor;

    /// <summary>
    /// Stores the location data.
    /// </summary>
    [ReadOnly(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class LocationData
    {
        /// <summary>
        /// Creates a new instance of LocationData class.
        /// </summary>
        /// <param name="tag">The type of construct the location is in.</param>
        /// <param name="referenceTypeID">The Class ID the location is in.</param>
        /// <param name="methodID">The method ID.</param>
        /// <param name="index">Location in the method.</param>
        public LocationData(TypeTag tag, ObjectID referenceTypeID, ObjectID methodID, long index)
        {
            // All four values are fixed at construction, since the setters are private.
            this.Tag = tag;
            this.ReferenceTypeID = referenceTypeID;
            this.MethodID = methodID;
            this.Index = index;
        }

        /// <summary>
        /// The Class ID the location is in.
        /// </summary>
        [Description("The Class ID the location is in.")]
        [ReadOnly(true)]
        [DisplayName("Class ID")]
        [Category("")]
        public ObjectID ReferenceTypeID
        {
            get; 
            private set; 
        }

        /// <summary>
        /// Location in the method.
        /// </summary>
        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Index")]
        [Description("Location in the method.")]
        public long Index
        {
            // A 64-bit position within the method, kept separate from the method ID.
            get; 
            private set; 
        }

        /// <summary>
        /// The type of construct the location is in.
        /// </summary>
        [Description("The type of construct the location is in.")]
        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Type Tag")]
        public TypeTag Tag 
        {
            get; 
            private set; 
        }

        /// <summary>
        /// The method ID.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("Method ID")]
        [Category("")]
        [Description("The method ID.")]
        public ObjectID MethodID
        {
            get; 
            private set; 
        }

        /// <summary>
        /// The empty text makes the expandable grid row show no summary beside the collapsed node.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
