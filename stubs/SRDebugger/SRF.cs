// stand-in for SRF (SRDebugger's base library): the behaviour bases, the string helper and the service manager the project's SR files use.
using System;
using UnityEngine;

namespace SRF
{
    public abstract class SRMonoBehaviour : MonoBehaviour
    {
        public GameObject CachedGameObject
        {
            get { return gameObject; }
        }
    }

    public abstract class SRMonoBehaviourEx : SRMonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }
    }

    public static class SRFStringExtensions
    {
        public static string Fmt(this string formatString, params object[] args)
        {
            return string.Format(formatString, args);
        }
    }
}

namespace SRF.Service
{
    // No debug panel is built here: every service asked for is absent (null).
    public static class SRServiceManager
    {
        public static T GetService<T>() where T : class
        {
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ServiceSelectorAttribute : Attribute
    {
        public ServiceSelectorAttribute(Type serviceType)
        {
        }
    }
}
