/*
 * The canvas edge that a slide of type Out leaves toward or enters from.
 */
namespace BrataRen.MenuSystem
{
    public enum SlideTarget
    {
        Up,
        Down,
        Left,
        Right
    }
}
