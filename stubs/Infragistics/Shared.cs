// Stand-in for the Infragistics WinForms controls (Infragistics.Shared): only what the Device
// Manager calls, written from its callers and built on plain WinForms.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>Switches the events of one control or manager on and off as a whole.</summary>
    public class EventManagerBase
    {
        public bool AllEventsEnabled { get; set; } = true;
    }

    /// <summary>Tells a sub-object which of its properties changed.</summary>
    public class PropChangeInfo
    {
        public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
        {
            Source = source;
            PropId = propId;
            Trigger = trigger;
        }

        public object Source { get; }
        public object PropId { get; }
        public PropChangeInfo Trigger { get; }
    }

    /// <summary>List of objects that can also be found by their string key.</summary>
    public abstract class KeyedList<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> List = new List<T>();

        protected abstract string KeyOf(T item);

        public int Count => List.Count;

        public T this[int index] => List[index];

        /// <summary>The first object with the key, or null when there is none.</summary>
        public T this[string key]
        {
            get
            {
                int index = IndexOf(key);
                return index < 0 ? null : List[index];
            }
        }

        public bool Exists(string key) => IndexOf(key) >= 0;

        public int IndexOf(string key) => key == null ? -1 : List.FindIndex(item => KeyOf(item) == key);

        public int IndexOf(T item) => List.IndexOf(item);

        public bool Contains(T item) => List.Contains(item);

        public virtual void Clear()
        {
            foreach (T item in List.ToArray())
                Remove(item);
        }

        public virtual void Remove(T item)
        {
            if (List.Remove(item))
                OnRemoved(item);
        }

        internal int InsertItem(int index, T item)
        {
            List.Insert(index, item);
            OnInserted(item);
            return index;
        }

        internal int AddItem(T item) => InsertItem(List.Count, item);

        protected virtual void OnInserted(T item) { }

        protected virtual void OnRemoved(T item) { }

        public IEnumerator<T> GetEnumerator() => List.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }
}
