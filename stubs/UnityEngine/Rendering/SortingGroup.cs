// stand-in for the Unity engine's UI: SortingGroup just holds its sorting order.
namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}
