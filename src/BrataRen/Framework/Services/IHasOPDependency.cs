/*
 * Obsolete way to hand a service its provider; its attribute points to constructor dependency
 * lists instead.
 */
using System;

namespace BrataRen.Framework.Services
{
	[System.Obsolete("Deprecated for GGFramework V2 implementation. Use service constructor with dependency list.")]
	public interface IHasOPDependency<TProviderType>
    {
        void RegisterProvider(TProviderType provider);
    }
}
