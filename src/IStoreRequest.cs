/// <summary>
/// Store request that can be executed and destroyed.
/// </summary>
public interface IStoreRequest
{
    void Destroy();
    void Execute();
}
