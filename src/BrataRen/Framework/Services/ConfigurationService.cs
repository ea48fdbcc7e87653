/*
 * Delegate for a configuration step that reports success as a bool.
 */
namespace BrataRen.Framework.Services
{
    public delegate bool ConfigurationFunction();
}
