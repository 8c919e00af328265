/*
 * Base class for services with a guarded initialize and uninitialize lifecycle and empty
 * overridable hooks. InitializeService runs InitializeServiceInternal, sets the flag, then raises
 * Initialized. UninitializeService runs its hook and raises Uninitialized while the flag is still
 * set, then clears it. RaiseEvent runs a delegate directly when no synchronizing object has been
 * set; otherwise it marshals the call through that object, either waiting for it or not.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.Configaration;

namespace BELNEZO.DeviceManager.Services
{
	#region AbstractService

	/// <summary>
	/// Basic implementation of <see cref="IService"/>.
	/// </summary>
	public abstract class AbstractService : IService
	{
		protected bool isInitialized;

		protected volatile ISynchronizeInvoke synchronizingObject;

		#region Construction
		public AbstractService()
		{
			isInitialized = false;
			synchronizingObject = null;
		}
		#endregion

		#region ISynchronizeInvoke Members
		/// <summary>
		/// Creates hidden control and uses it as the marshaling control.
		/// </summary>
		/// <value>The marshaling control.</value>
		public virtual ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				// Double-checked lazy creation on a volatile field: a new Control is created on
				// the calling thread and kept as the marshaling target.
				if (synchronizingObject == null)
				{
					lock (this)
					{
						if (synchronizingObject == null)
						{
							Control ctrl = new Control();
							ctrl.CreateControl();
							synchronizingObject = ctrl;
						}
					}
				}

				return synchronizingObject;
			}

			set
			{
				synchronizingObject = value;
			}
		}
		#endregion

		#region IService Members

		public event EventHandler Initialized;
		public event EventHandler Uninitialized;

		public virtual bool IsInitialized
		{
			get { return isInitialized; }
		}

		public void InitializeService()
		{
			if (!isInitialized)
			{
				InitializeServiceInternal();
				isInitialized = true;
				OnInitialize(EventArgs.Empty);
			}
		}

		public void UninitializeService()
		{
			if (isInitialized)
			{
				UninitializeServiceInternal();
				OnUninitialize(EventArgs.Empty);
				isInitialized = false;
			}
		}

		public void LoadServiceSettings()
		{
			LoadServiceSettingsInternal();
		}
		
		public void SaveServiceSettings()
		{
			SaveServiceSettingsInternal();
		}

		#endregion

		#region Virtuals
		protected virtual void InitializeServiceInternal()
		{
		}
		
		protected virtual void UninitializeServiceInternal()
		{
		}
		
		protected virtual void LoadServiceSettingsInternal()
		{
		}

		protected virtual void SaveServiceSettingsInternal()
		{
		}
		#endregion

		#region Invocation methods

		public virtual void RaiseEventSynchronously(Delegate method, object sender, EventArgs e)
		{
			RaiseEvent(method, sender, e, true);
		}

		public virtual void RaiseEvent(Delegate method, object sender, EventArgs e, bool synchronously)
		{
			if (method != null)
			{
				// There is no need to use synchronization
				// method invokes in main thread
				if (synchronizingObject == null)
				{
					method.DynamicInvoke(new object[] { sender, e });
					return;
				}

				if (synchronously)
				{
					if (synchronizingObject.InvokeRequired)
					{
						synchronizingObject.Invoke(method, new object[] { sender, e });
					}
					else
					{
						method.DynamicInvoke(new object[] { sender, e });
					}
				}
				else
				{
					// Queues the call and returns without waiting, even when the caller is already
					// on the target thread.
					synchronizingObject.BeginInvoke(method, new object[] { sender, e });
				}
			}
		}

		#endregion

		#region Events invoke

		protected virtual void OnInitialize(EventArgs e)
		{
			if (Initialized != null)
				Initialized(this, e);
		}

		protected virtual void OnUninitialize(EventArgs e)
		{
			if (Uninitialized != null)
				Uninitialized(this, e);
		}

		#endregion
	}

	#endregion
}
