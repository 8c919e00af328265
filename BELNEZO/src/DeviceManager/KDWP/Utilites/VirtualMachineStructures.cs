using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Resources;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
    /// <summary>
    /// Represents reference type data
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ReadOnly(true)]
    public class ReferenceTypeData
    {
        /// <summary>
        /// Initiaizes the object.
        /// </summary>
        /// <param name="referenceTypeTag">Tag identifying the type.</param>
        /// <param name="typeID">Type.</param>
        /// <param name="signature">The JNI signature of the type.</param>
        /// <param name="status">The current class status.</param>
        public ReferenceTypeData(TypeTag referenceTypeTag, ObjectID typeID, string signature, ClassStatus status)
        {
            // Every property is set once in this constructor and has a private setter, so the grid
            // shows a fixed snapshot of the type data.
            ReferenceTypeTag = referenceTypeTag;
            TypeID = typeID;
            // The signature is stored as given, with no check for null or empty text.
            Signature = signature;
            Status = status;
        }

        [Category(ResourceHelper.Category)]
        [DisplayName("Type Tag")]
        [Description("Kind of following reference.")]
        [ReadOnly(true)]
        public TypeTag ReferenceTypeTag { get; private set; }
        [Category(ResourceHelper.Category)]
        [DisplayName("Type ID")]
        [Description("Loaded reference type.")]
        [ReadOnly(true)]
        public ObjectID TypeID { get; private set; }
        [Category(ResourceHelper.Category)]
        [DisplayName("Signature")]
        [Description("The JNI signature of the loaded reference type.")]
        [ReadOnly(true)]
        public string Signature { get; private set; }
        [Category(ResourceHelper.Category)]
        [DisplayName("Class Status")]
        [Description("The current class status.")]
        [ReadOnly(true)]
        public ClassStatus Status { get; private set; }

        /// <summary>
        /// Returns an empty string so that the expandable row in the property grid shows no summary
        /// text, leaving only its child properties.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Represents local variable data
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ReadOnly(true)]
    public sealed class SlotData
    {
        /// <summary>
        /// Initiaizes the object.
        /// </summary>
        /// <param name="slotIndex">The local variable's index in its frame.</param>
        /// <param name="sigByte">A tag identifying the type of the variable.</param>
        public SlotData(int slotIndex, Tag sigByte)
        {
            // The slot index is kept exactly as passed in, with no range check against the frame.
            SlotIndex = slotIndex;
            SigByte = sigByte;
        }

        [Category(ResourceHelper.Category)]
        [DisplayName("Slot Index")]
        [Description("The local variable's index in the frame.")]
        [ReadOnly(true)]
        public int SlotIndex { get; private set; }
        [Category(ResourceHelper.Category)]
        [DisplayName("SigByte")]
        [Description("A tag identifying the type of the variable.")]
        [ReadOnly(true)]
        public Tag SigByte { get; private set; }

        /// <summary>
        /// An empty string keeps the collapsed row blank, and the slot index and tag show only when
        /// the row is expanded.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
