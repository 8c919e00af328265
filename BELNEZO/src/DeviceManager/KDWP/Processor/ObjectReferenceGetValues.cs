/*
 * Decodes the body of an ObjectReference GetValues request from a big-endian reader into read-only
 * properties with display names and descriptions. Parse reads an object ID, then a 32-bit field
 * count, then that many field IDs, in that order. ToString names the command set and the command.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class ObjectReferenceGetValues:IProcessor
    {
        #region PUBLIC PROPS

        [CategoryAttribute(""), DisplayName("Object ID"), Description("The object ID."), ReadOnly(true)]
        public ObjectID ObjectID { get; private set; }

        [CategoryAttribute(""), DisplayName("Fields count"), Description("The number of values to get."), ReadOnly(true)]
        public int FieldsCount { get; private set; }

        [CategoryAttribute(""), DisplayName("Fields"), Description("Fields to get."), ReadOnly(true)]
        public FieldID[] Fields { get; private set; }

        #endregion

        #region PUBLIC FUNCTIONS

        public void Parse(BigEndianReader reader)
        {
            this.ObjectID = reader.ReadObjectID();
            this.FieldsCount = reader.ReadInt32();

            List<FieldID> fields = new List<FieldID>();
            // A zero or negative count leaves Fields empty. Each pass consumes one field ID from
            // the reader, so the count decides how many bytes are read.
            for (int i = 0; i < this.FieldsCount; i++)
            {
                fields.Add(reader.ReadFieldID());
            }
            Fields=fields.ToArray();
        }

        #endregion

        #region TO STRING

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ObjectReference", "GetValues");
        }
        #endregion
    }
}
