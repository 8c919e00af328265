using System;
using Infragistics.Shared;
using BELNEZO.Forms.Pads;

namespace BELNEZO.DeviceManager.Core
{
	/// <summary>
	/// Suppresses all events of the given event manager until disposed
	/// </summary>
	public class EventSilencer : IDisposable
	{
		private readonly EventManagerBase eventManager;
		private readonly bool wasAllEventsEnabled;
		/// <summary>
		/// Initializes a new instance of the <see cref="EventSilencer"/> class.
		/// </summary>
		/// <param name="eventManager">The event manager.</param>
		public EventSilencer(EventManagerBase eventManager)
		{
			this.eventManager = eventManager;
			// The earlier state is kept so that nested silencers, disposed in reverse order,
			// restore it correctly.
			wasAllEventsEnabled = eventManager.AllEventsEnabled;
			eventManager.AllEventsEnabled = false;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			//Return the event processing to the last state
			eventManager.AllEventsEnabled = wasAllEventsEnabled;
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The destructor
		/// </summary>
		~EventSilencer()
		{
			// Without Dispose, the state is restored only when the finalizer runs, at a time the
			// GC chooses.
			Dispose();
		}
	}
}
