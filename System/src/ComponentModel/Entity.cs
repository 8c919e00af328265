namespace System.ComponentModel
{
	using System;
	using System.Xml.XPath;
	using System.Xml.Serialization;
	using System.ComponentModel;
    
    /// <summary>
    /// Represents a base class for all the domain entities.
    /// </summary>
    public abstract class Entity : INotifyPropertyChanged
	{
		/// <summary>
		/// Occurs when a property value changes.
        /// </summary>
		[Category("Property Changed")]
		[Description("Occurs when a property value changes.")]
		[field: NonSerialized]
		[field: XmlIgnore]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="property">The name of the modified property. Can be String.Empty</param>
		protected virtual void RaisePropertyChanged(string property)
		{
			// An empty or null name tells data-binding listeners that all properties changed.
			this.OnPropertyChanged(new PropertyChangedEventArgs(property));
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="e">A System.ComponentModel.PropertyChangedEventArgs object containing the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
			{
				// The sender is always this entity, and handlers run on the thread that raised the
				// change.
				this.PropertyChanged(this, e);
			}
		}
	}
}
