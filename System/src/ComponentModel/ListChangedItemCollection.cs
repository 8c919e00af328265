using System; 
using System.Collections.Generic; 
using System.Collections; 
using System.Collections.ObjectModel; 
using System.Drawing.Design; 
using System.Windows.Forms; 

namespace System.ComponentModel {
    /// <summary>
    /// Contains a read-only list of <see cref="ListChangedItem"/> instances.
    /// </summary>
    [Serializable]
    public class ListChangedItemCollection : ReadOnlyCollection<ListChangedItem> {
        #region Class Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ListChangedItemCollection"/> class that is empty.
        /// </summary>
        public ListChangedItemCollection()
            : base(new List<ListChangedItem>()) {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ListChangedItemCollection"/>
        /// class as a wrapper for the specified list.
        /// </summary>
        /// <param name="list">The list that is wrapped by the new collection.</param>
        public ListChangedItemCollection(IEnumerable<ListChangedItem> list)
            : base(new List<ListChangedItem>(new List<ListChangedItem>(list))) {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ListChangedItemCollection"/>
        /// class as a wrapper for the specified list.
        /// </summary>
        /// <param name="list">The list that is wrapped by the new collection.</param>
        public ListChangedItemCollection(IList<ListChangedItem> list)
            : base(list) {
        }
        #endregion 
    }
}
