/*
 * Signals use of a service that is not yet initialized. The message comes from the
 * ServiceIsNotInitialized resource, formatted with the service type's Name, so service must not be
 * null.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Properties;

namespace BELNEZO.DeviceManager.Services
{
    [Serializable]
    [ComVisible(true)]
    public class ServiceIsNotInitializedException : InvalidOperationException
    {
        public ServiceIsNotInitializedException(Type service)
            : base(SR.GetString(Resources.ServiceIsNotInitialized,
                service.Name))
        { }

        public ServiceIsNotInitializedException(Type service, Exception innerException)
            : base(SR.GetString(Resources.ServiceIsNotInitialized, 
                service.Name),innerException)
        { }

        /// <summary>
        /// Rebuilds the exception during deserialization, as a serializable exception requires.
        /// </summary>
        protected ServiceIsNotInitializedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
