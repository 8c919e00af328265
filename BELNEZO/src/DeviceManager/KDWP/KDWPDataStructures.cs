using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.Processor;

namespace BELNEZO.DeviceManager.KDWP
{
    /// <summary>
    /// The result of PacketTypeFlags.Reply part of packet with 
    /// CommandSet = StackFrame and Command = GetValues.
    /// </summary>
    /// <seealso cref="JdwpPacket.PacketType"/>
    /// <seealso cref="JdwpPacket.CommandSet"/>
    /// <seealso cref="JdwpPacket.Command"/>
    [System.ComponentModel.ReadOnly(true)]
    class StackFrameGetValuesReplyData : IProcessor
    {
        /// <summary>
        /// Gets the number of values retireved.
        /// </summary>
        [ReadOnly(true),
        DisplayName("Values count"),
        Description("The number of values retrieved."),
        Category("")]
        public Int32 ValuesCount { get; private set; }

        #region IProcessor Members

        /// <summary>
        /// Only the leading Int32 count is read from the reader; nothing after it is consumed here.
        /// </summary>
        public void Parse(BigEndianReader reader)
        {
            this.ValuesCount = reader.ReadInt32();
        }

        /// <summary>
        /// Reports the command set and command, not the parsed count.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}",
               "StackFrame",
               "GetValues");
        }

        #endregion
    }

    namespace Processor
    {
        #region [ GetValues ] Command

        /// <summary>
        /// Processes the packet with 
        /// CommandSet = ReferenceType and Command = GetValues.
        /// </summary>
        /// <seealso cref="JdwpPacket.CommandSet"/>
        /// <seealso cref="JdwpPacket.Command"/>
        [System.ComponentModel.ReadOnly(true)]
        public class ReferenceTypeGetValues:IProcessor
        {
            /// <summary>
            /// Gets the reference type ID.
            /// </summary>
            [ReadOnly(true),
            DisplayName("Thread ID"),
            Description("The reference type ID."),
            Category("")]
            public ObjectID RefTypeID { get; private set; }

            /// <summary>
            /// Gets the number of values to get.
            /// </summary>
            [ReadOnly(true),
            DisplayName("Filds count"),
            Description("The number of values to get."),
            Category("")]
            public Int32 FieldsCount { get; private set; }

            /// <summary>
            /// Gets a fields to get.
            /// </summary>
            [ReadOnly(true),
            DisplayName("Filds"),
            Description("A fields to get."),
            Category("")]
            public FieldID[] Fields { get; private set; }

            #region IProcessor Members

            /// <summary>
            /// Extracts data from Network Format to Host Format.
            /// </summary>
            /// <param name="reader">The reader to read data from.</param>
            public void Parse(BigEndianReader reader)
            {
                // Reads in wire order: reference type ID, then the count, then that many field
                // IDs. Swapping these reads would misalign every later value.
                this.RefTypeID = reader.ReadObjectID();
                this.FieldsCount = reader.ReadInt32();
                List<FieldID> fields = new List<FieldID>();

                // A zero or negative count skips the loop, so Fields ends up an empty array rather
                // than null. Fields stays null until Parse runs.
                for (Int32 i = 0; i < FieldsCount; i++)
                    fields.Add(reader.ReadFieldID());

                // For a positive count, Fields.Length equals FieldsCount. For a negative count,
                // FieldsCount keeps its value while Fields is empty.
                this.Fields = fields.ToArray();
            }

            public override string ToString()
            {
                return String.Format("Command Set: {0}, Command: {1}",
                   "ReferenceType",
                   "GetValues");
            }
            #endregion
        }

        #endregion

        #region [ EventRequestSet ] Command

        /// <summary>
        /// The expandable converter lets a property grid open this object and show Clazz as a child
        /// row.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter)),System.ComponentModel.ReadOnly(true)]
        public class EventRequestSetClassOnlyData : EventRequestSetEmptyData
        {
            #region Attributes

            /// <summary>
            /// Gets the required class.
            /// </summary>
            [ReadOnly(true),
            DisplayName("Required class"),
            Description("Required class"),
            Category("")]
            public ObjectID Clazz
            { get; private set; }

            #endregion
            /// <summary>
            /// clazz is stored as given, without a null check.
            /// </summary>
            public EventRequestSetClassOnlyData(ObjectID clazz)
            {
                this.Clazz = clazz;
            }

            public override string ToString()
            {
                // The collapsed row in a property grid shows no summary text.
                return String.Empty;
            }
        }

        #endregion
    }
}
