namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Where a slide starts or ends: off the canvas edge named by SlideTarget, at slidePosition, or
    /// at slideTransform's anchored position.
    /// </summary>
    public enum SlideType
    {
        Out,
        Position,
        Transform
    }
}
