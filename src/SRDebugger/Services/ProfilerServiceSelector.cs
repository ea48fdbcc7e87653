/*
 * Returns ProfilerServiceImpl as the concrete type picked, via the ServiceSelector attribute, for
 * IProfilerService.
 */
using System;
using SRF.Service;

namespace SRDebugger.Services
{
    using SRDebugger.Profiler;

    public static class ProfilerServiceSelector
    {
        [ServiceSelector(typeof(IProfilerService))]
        public static Type GetProfilerServiceType()
        {
			return typeof(ProfilerServiceImpl);
        }
    }
}
