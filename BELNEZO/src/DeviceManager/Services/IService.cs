/*
 * Declares a service contract with initialize and uninitialize calls, settings load and save, and
 * events named for those two transitions, plus a manager that enumerates services, adds, removes
 * and finds them by type, and runs these calls across services.
 */
using System;
using System.Collections.Generic;

namespace BELNEZO.DeviceManager.Services
{
  public interface IService
  {
    event EventHandler Initialized;
    event EventHandler Uninitialized;
    bool IsInitialized
    { get; }

    void InitializeService();
    void UninitializeService();
    void LoadServiceSettings();
    void SaveServiceSettings();
  }

  public interface IServiceManager : System.Collections.Generic.IEnumerable<IService>
  {
    void AddService(Type serviceType);
    void AddService(IService serviceInstance);
    void RemoveService(Type serviceType);
    void RemoveService(IService serviceInstance);
    IService GetService(Type serviceType);
    void InitializeServices();
    void UninitializeServices();
    void LoadServicesSettings();
    void SaveServicesSettings();
  }
}
