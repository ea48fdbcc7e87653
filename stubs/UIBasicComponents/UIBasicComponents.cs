// stand-in for the UI.BasicComponents library: RemoveAdsPopup.cs only names the namespace in a using, so it holds one empty placeholder type.
namespace UI.BasicComponents
{
    public static class BasicComponentsPlaceholder
    {
    }
}
