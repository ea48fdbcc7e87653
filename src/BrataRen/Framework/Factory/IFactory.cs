/*
 * Factory lifecycle: Init, optionally as a singleton, then Destroy, plus an initialized check.
 */
namespace BrataRen.Framework.Factory
{
	public interface IFactory
	{
		bool Init(bool i_singletonFactory = false);
        bool Destroy();
		bool IsInitialized();
	}
}
