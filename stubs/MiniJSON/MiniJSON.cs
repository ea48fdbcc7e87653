// stand-in for MiniJSON: IABTestAPIAdapter.cs only names the namespace in a using, so it holds one empty placeholder type.
namespace MiniJSON
{
    public static class MiniJSONPlaceholder
    {
    }
}
