// stand-in for SRDebugger: settings, service interfaces and the profiler type the project's SR files name; the options panel is the start program's `option NAME` command.
namespace SRDebugger
{
    public sealed class Settings
    {
        private static readonly Settings instance = new Settings();

        public static Settings Instance
        {
            get { return instance; }
        }

        public bool IsEnabled
        {
            get { return true; }
        }
    }
}

namespace SRDebugger.Services
{
    public interface IDebugService
    {
    }

    public interface IConsoleService
    {
    }

    public interface IProfilerService
    {
    }
}

namespace SRDebugger.Profiler
{
    public class ProfilerServiceImpl : SRDebugger.Services.IProfilerService
    {
    }
}

namespace SRDebugger.Internal
{
    // Placeholder: SRDebug.cs only names this namespace in a using.
    public static class InternalPlaceholder
    {
    }
}
