/*
 * Service lifecycle with Awake, Start and Destroy hooks.
 */
namespace BrataRen.Framework.Services
{
	public interface IService
    {
        void Awake();
        void Start();
        void Destroy();
    }
}
