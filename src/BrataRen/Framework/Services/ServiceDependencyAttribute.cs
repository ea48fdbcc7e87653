using System;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Marks a field that is filled with the service registered under the given type before the
    /// service's Awake runs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ServiceDependencyAttribute : Attribute
    {
        public Type DependencyType { get; private set; }

        public ServiceDependencyAttribute(Type i_dependencyType)
        {
            DependencyType = i_dependencyType;
        }
    }
}
