using System;
using System.Collections.Generic;


namespace BELNEZO.DeviceManager.Services
{
	/// <summary>
	/// Represents the service manager. 
	/// </summary>
	public class ServiceManager : IServiceManager, IEnumerable<IService>, IDisposable
	{
		private Dictionary<Type, IService> services;
		private object lockObject;

		/// <summary>
		/// Initializes a new instance of the ServiceManager class.
		/// </summary>
		public ServiceManager()
		{
			this.services = new Dictionary<Type, IService>();
			this.lockObject = new object();
		}

		#region [=== IDispoable interface impelmentation ===]

		/// <summary>
		/// Diposes the service manager.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}
		/// <summary>
		/// Diposes the Service manager.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Dictionary<Type, IService> services = this.services;
				this.services = null;

				if (services != null)
				{
					foreach (IService service in services.Values)
					{
						if (service is IDisposable)
						{
							((IDisposable)service).Dispose();
						}
					}
				}
			}
		}

		#endregion

		#region [=== IServiceManager interface implementation ===]

		/// <summary>
		/// Adds a new service to the service manager.
		/// </summary>
		/// <param name="serviceType">The type of the service.</param>
		/// <exception cref="ArgumentNullException">The given service type is null.</exception>
		public void AddService(Type serviceType)
		{
			if (serviceType == null) { throw new ArgumentNullException("serviceType"); }

			this.AddService(this.CreateService(serviceType), false);
		}
		/// <summary>
		/// Adds a new service to the service manager.
		/// </summary>
		/// <param name="serviceInstance">The instance of the service.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		public void AddService(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			this.AddService(serviceInstance, false);
		}
		/// <summary>
		/// Adds a new service to the service manager.
		/// </summary>
		/// <param name="serviceInstance">The instance of the service.</param>
		/// <param name="initialize">Determines whether to initialize the service after it has been added.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		public void AddService(IService serviceInstance, bool initialize)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			lock (this.lockObject)
			{
				this.services.Add(serviceInstance.GetType(), serviceInstance);

				if (initialize)
				{
					this.InitializeService(serviceInstance);
				}
			}
		}

		/// <summary>
		/// Removes the service of the specific type.
		/// </summary>
		/// <param name="serviceType">The type of the service to remove.</param>
		/// <exception cref="ArgumentNullException">The given service type is null.</exception>
		public void RemoveService(Type serviceType)
		{
			if (serviceType == null) { throw new ArgumentNullException("serviceType"); }

			if(this.services.ContainsKey(serviceType))
			{
				this.RemoveService(this.services[serviceType], true);
			}
		}
		/// <summary>
		/// Removed the given service instance.
		/// </summary>
		/// <param name="serviceInstance">The service instance to remove.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		public void RemoveService(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			this.RemoveService(serviceInstance, true);
		}
		/// <summary>
		/// Removed the given service instance.
		/// </summary>
		/// <param name="serviceInstance">The service instance to remove.</param>
		/// <param name="shutdown">
		/// Determines whether the service manager will shutdown the 
		/// service before it is removed.
		/// </param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		public void RemoveService(IService serviceInstance, bool shutdown)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			lock (this.lockObject)
			{
				if (shutdown)
				{
					this.UninitializeService(serviceInstance);
				}

				if (this.services.ContainsKey(serviceInstance.GetType()))
				{
					this.services.Remove(serviceInstance.GetType());
				}
			}
		}

		/// <summary>
		/// Gets the service from the specific type.
		/// </summary>
		/// <param name="serviceType">The service type.</param>
		/// <returns>
		/// In succesfull, the instance of the given service type; else if the service 
		/// was not found by the manager, new instance of the specified service.
		/// </returns>
		/// <exception cref="ArgumentNullException">The given service type is null.</exception>
		public IService GetService(Type serviceType)
		{
			IService ret = null;

			if (serviceType == null) { throw new ArgumentNullException("serviceType"); }
			
			lock (this.lockObject)
			{
				this.services.TryGetValue(serviceType, out ret);
			
				if (ret == null)
				{
					ret = this.CreateService(serviceType);
					this.AddService(ret, true);
				}
			}

			return ret;
		}

		/// <summary>
		/// Initializes all services (calls Service.Initialize method)
		/// </summary>
		public void InitializeServices()
		{
			lock (this.lockObject)
			{
				foreach (IService serviceInstance in this.services.Values)
				{
					this.InitializeService(serviceInstance);
				}
			}
		}
		/// <summary>
		/// Uninitializes all services in reverse order, because some service may utilize other services for conclusion, such as
		/// writting settings - it's necessary to uninitilize this services as last steps.
		/// </summary>
		public void UninitializeServices()
		{
			lock (this.lockObject)
			{
				IService[] innerServices = new List<IService>(this.services.Values).ToArray();
				for(int i = innerServices.Length - 1; i >= 0; i--)
				{
					this.UninitializeService(innerServices[i]);
				}
			}
		}

		/// <summary>
		/// Loads settings for all services.
		/// </summary>
		public void LoadServicesSettings()
		{
			lock (this.lockObject)
			{
				foreach (IService serviceInstance in this.services.Values)
				{
					this.LoadServiceSettings(serviceInstance);
				}
			}
		}
		/// <summary>
		/// Saves settings for all services.
		/// </summary>
		public void SaveServicesSettings()
		{
			lock (this.lockObject)
			{
				foreach (IService serviceInstance in this.services.Values)
				{
					this.SaveServiceSettings(serviceInstance);
				}
			}
		}

		#region [=== IEnumerable interface implementation ===]

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.services.Values.GetEnumerator();
		}

		IEnumerator<IService> IEnumerable<IService>.GetEnumerator()
		{
			return this.services.Values.GetEnumerator();
		}

		#endregion

		#endregion

		#region [=== Methods ===]
		/// <summary>
		/// Creates new service from type.
		/// </summary>
		/// <param name="serviceType">The type of service.</param>
		/// <returns>The instance of the service specified by the given type.</returns>
		/// <exception cref="ArgumentNullException">The given service type is null.</exception>
		protected IService CreateService(Type serviceType)
		{
			if (serviceType == null) { throw new ArgumentNullException("serviceType"); }

			return (IService)Activator.CreateInstance(serviceType);
		}
		/// <summary>
		/// Initializes the given service.
		/// </summary>
		/// <param name="serviceInstance">The service instance.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		protected void InitializeService(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			if (!serviceInstance.IsInitialized)
			{
				serviceInstance.InitializeService();
                serviceInstance.LoadServiceSettings();
			}
		}
		/// <summary>
		/// Uninitializes the specified service.
		/// </summary>
		/// <param name="serviceInstance">The instance of the service.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		protected void UninitializeService(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			if (serviceInstance.IsInitialized)
			{
				serviceInstance.SaveServiceSettings();
				serviceInstance.UninitializeService();
			}
		}

		/// <summary>
		/// Loads settings for the specified the service.
		/// </summary>
		/// <param name="serviceInstance">The instance of service.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		protected void LoadServiceSettings(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			if (!serviceInstance.IsInitialized)
			{
				throw new ServiceIsNotInitializedException(serviceInstance.GetType());
			}
			serviceInstance.LoadServiceSettings();
		}
		/// <summary>
		/// Saves setting for the specified service.
		/// </summary>
		/// <param name="serviceInstance">The instance of service.</param>
		/// <exception cref="ArgumentNullException">The given service instance is null.</exception>
		protected void SaveServiceSettings(IService serviceInstance)
		{
			if (serviceInstance == null) { throw new ArgumentNullException("serviceInstance"); }

			if (!serviceInstance.IsInitialized)
			{
				throw new ServiceIsNotInitializedException(serviceInstance.GetType());
			}
			serviceInstance.SaveServiceSettings();
		}
		#endregion
	}
}
