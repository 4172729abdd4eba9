// Stand-in for the Common Service Locator (Microsoft.Practices.ServiceLocation); the served
// package has another namespace. No vendor source recalled; written from the callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator : IServiceProvider
    {
        object GetInstance(Type serviceType);
        TService GetInstance<TService>();
    }

    public delegate IServiceLocator ServiceLocatorProvider();

    /// <summary>
    /// The process-wide locator; the program's start sets its provider.
    /// </summary>
    public static class ServiceLocator
    {
        static ServiceLocatorProvider currentProvider;

        public static IServiceLocator Current
        {
            get
            {
                if (currentProvider == null)
                    throw new InvalidOperationException("ServiceLocationProvider must be set.");
                return currentProvider();
            }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            currentProvider = newProvider;
        }
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Maps the typed calls onto two lookups a container adapter writes.
    /// </summary>
    public abstract class ServiceLocatorImplBase : IServiceLocator
    {
        public virtual object GetService(Type serviceType)
        {
            return this.GetInstance(serviceType, null);
        }

        public virtual object GetInstance(Type serviceType)
        {
            return this.GetInstance(serviceType, null);
        }

        protected object GetInstance(Type serviceType, string key)
        {
            try
            {
                return this.DoGetInstance(serviceType, key);
            }
            catch (Exception ex)
            {
                throw new ActivationException(string.Format("Activation error occurred while trying to get instance of type {0}, key \"{1}\"", serviceType.Name, key), ex);
            }
        }


        public virtual TService GetInstance<TService>()
        {
            return (TService)this.GetInstance(typeof(TService), null);
        }



        protected abstract object DoGetInstance(Type serviceType, string key);
    }
}
