namespace BrataRen.Framework.Services
{
    /// <summary>
    /// The older name for a service: the same lifecycle as IService.
    /// </summary>
    public interface IProvider : IService
    {
    }
}
