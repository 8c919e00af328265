using System;
using System.Collections.Generic;

namespace BELNEZO.Memory
{
	/// <summary>
	/// A memory range collection that supports data binding operations.
	/// </summary>
	[Serializable()]
	public class MemoryRangeList : ExtendedBindingList<MemoryRange>
	{
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <c>MemoryRangeList</c> class.
		/// </summary>
		public MemoryRangeList() : 
			base()
		{}

		/// <summary>
		/// Initializes a new instance of the <c>MemoryRangeList</c> class
		/// as a clone of the supplied list.
		/// </summary>
		/// <param name="list">List to clone.</param>
		public MemoryRangeList(IList<MemoryRange> list) : 
			base(list)
		{}

		#endregion

        #region Methods

        /// <summary>
		/// This method is hidden. All construction of items must occur
		/// via data binding since the collection requires knowledge
		/// of the parent Call to construct a new item.
		/// </summary>
		[Obsolete("This method was hidden because Call doesn't have empty constructor...")]
		#pragma warning disable 0628
		private new MemoryRange AddNew()
		{
			// Hiding AddNew with a null return keeps callers of this list type from creating items
			// without a parent.
			return null;
		}
		#pragma warning restore 0628

		/// <summary>
		/// Returns memory range object that has specified hash code.
		/// </summary>
		/// <param name="hashCode">Memory range object hash code.</param>
		/// <returns>If the memory range is found, return this memory range, otherwise <value>null</value>.</returns>
		public MemoryRange FindByHashCode(int hashCode)
		{
			MemoryRange result = null;

			// Matches on GetHashCode, so the result depends on how MemoryRange defines it; with
			// equal hash codes the first item in list order wins.
			foreach (MemoryRange memoryRange in this)
				if (memoryRange.GetHashCode() == hashCode)
				{
					result = memoryRange;

					break;
				}

			return result;
		}

		#endregion
    }
}
