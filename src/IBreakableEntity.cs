/// <summary>
/// Exposes a readable and writable isBreakable flag on an implementing type.
/// </summary>
public interface IBreakableEntity
{
    bool isBreakable { get; set; }
}
