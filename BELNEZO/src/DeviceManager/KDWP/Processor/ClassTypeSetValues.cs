using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	#region [=== 3. ClassType Command Set (3) ===]
	#region [=== 3.05 SetValues Command (5) ===]
	/// <summary>
	/// Usage:
	/// Sets new values for the indicated set of static fields.
	/// Each field is set with a new value.
	/// 
	/// Note: static fields default to their default values as specified by the JVM specification. This does not require the class to be prepared.
	/// If one of the specified fields cannot be set for any reason, an error code is returned instead of setting any fields. 
	/// See other sections of the JVM spec for the actual meaning of field updates on final, volatile, transient and cp-63)(cp-64) fields.
	/// Given arguments for a specific field, the semantical restrictions enforced both here in the debugger back end and in the remote VM when setting are the same as those used by the Java programming language reflection API.
	/// 
	/// Type checking is as specified by the reflection API and not the Java Virtual Machine.  
	/// The assignability rules follow those found in the reflection API's support for native widening. For the primitive types, this basic conversion is permitted between the primitive type and the corresponding wrapper type.
	/// This means that the Virtual Machine Legal Copying may not be used. For example, a char value may be assigned to a value field of type Character or Object, but neither a short nor a byte value may be.  
	/// For class types, the rules are the same as that of object assignability.
	/// While the debugger back end does class load preparation checks and restrictions, the checks in the remote VM when setting a value are the same as those used by the JDI API.
	///   
	/// For setting array components, see the array methods in this command set or see the value setting command ObjectReference.SetValues.
	/// </summary>
	[ReadOnly(true)]
	public class ClassTypeSetValues : IProcessor
	{
		/// <summary>
		/// Set only by Parse; the private setter and ReadOnly attributes keep it uneditable when
		/// shown in a property grid.
		/// </summary>
		[Category(""), DisplayName("Class type ID"), ReadOnly(true)]
		[Description("The class type ID.")]
		public ObjectID ClassTypeID { get; private set; }

		/// <summary>
		/// Stored as sent, with no range check, so a negative count is kept as is.
		/// </summary>
		[Category(""), DisplayName("Fields count"), ReadOnly(true)]
		[Description("The number of fields to set.")]
		public int ValuesCount { get; private set; }

		/// <summary>
		/// Order follows the command layout: class ID first, then the field count. Bytes after the
		/// count are left unread in the reader.
		/// </summary>
		public void Parse(BigEndianReader reader)
		{
			this.ClassTypeID = reader.ReadObjectID();
			this.ValuesCount = reader.ReadInt32();
		}

		public override string ToString()
		{
			// Fixed names, whatever set and command numbers the packet actually carried.
			return string.Format("Command Set: {0}, Command: {1}",
				"ClassType",
				"SetValues");
		}
	}
	#endregion
	#endregion
}
