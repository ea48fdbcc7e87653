using System;
using System.Collections.Generic;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Registry of the running services by the type they are asked for. Registering a type again
    /// replaces the earlier service.
    /// </summary>
    public class ServiceLocator
    {
        private static readonly ServiceLocator instance = new ServiceLocator();

        public static ServiceLocator Instance
        {
            get
            {
                return instance;
            }
        }

        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Register(Type i_type, object i_service)
        {
            services[i_type] = i_service;
        }

        public bool HasService<T>()
        {
            return services.ContainsKey(typeof(T));
        }

        /// <summary>
        /// Returns null when nothing is registered under the type.
        /// </summary>
        public object GetService(Type i_type)
        {
            object service;
            return services.TryGetValue(i_type, out service) ? service : null;
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }
    }
}
