/// <summary>
/// Assigns indices 0 to 3 to the four input components, with name and type arrays kept in that
/// order; TotalComponents (4) sizes InputContext.
/// </summary>
public static class InputComponentsLookup {

    public const int InputDown = 0;
    public const int InputDrag = 1;
    public const int InputPinch = 2;
    public const int InputUp = 3;

    public const int TotalComponents = 4;

    public static readonly string[] componentNames = {
        "InputDown",
        "InputDrag",
        "InputPinch",
        "InputUp"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(InputDownComponent),
        typeof(InputDragComponent),
        typeof(InputPinchComponent),
        typeof(InputUpComponent)
    };
}
