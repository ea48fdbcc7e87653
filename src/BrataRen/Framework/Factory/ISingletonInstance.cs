/*
 * Lets an instance supply a string key that identifies it as a singleton.
 */
namespace BrataRen.Framework.Factory
{
    public interface ISingletonInstance
    {
        string GetSingletonKey();
    }
}
