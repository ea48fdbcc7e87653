/*
 * Gives each Ui component a fixed integer index. The name and Type for that component sit at the
 * same position in two arrays, so one int identifies a component. UiMatcher builds its matchers
 * from these constants and passes in the name array.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public static class UiComponentsLookup {

    /// <summary>
    /// Indices run from 0 to 15 in alphabetical order of the names. For example, InfoText is 11, so
    /// componentNames[11] is "InfoText" and componentTypes[11] is InfoTextComponent.
    /// </summary>
    public const int ButtonAction = 0;
    public const int ButtonActionListener = 1;
    public const int ButtonText = 2;
    public const int ButtonTextListener = 3;
    public const int CloseButton = 4;
    public const int CloseButtonListener = 5;
    public const int GenericDialog = 6;
    public const int GenericPopup = 7;
    public const int GenericPopupListener = 8;
    public const int InfoImage = 9;
    public const int InfoImageListener = 10;
    public const int InfoText = 11;
    public const int InfoTextListener = 12;
    public const int SelectedItem = 13;
    public const int TitleText = 14;
    public const int TitleTextListener = 15;

    /// <summary>
    /// Must equal the length of both arrays. Adding a component needs a new constant, plus a name
    /// and a type at that same position.
    /// </summary>
    public const int TotalComponents = 16;

    public static readonly string[] componentNames = {
        "ButtonAction",
        "ButtonActionListener",
        "ButtonText",
        "ButtonTextListener",
        "CloseButton",
        "CloseButtonListener",
        "GenericDialog",
        "GenericPopup",
        "GenericPopupListener",
        "InfoImage",
        "InfoImageListener",
        "InfoText",
        "InfoTextListener",
        "SelectedItem",
        "TitleText",
        "TitleTextListener"
    };

    /// <summary>
    /// Kept in the same order as componentNames, so an index finds its Type here.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ButtonActionComponent),
        typeof(ButtonActionListenerComponent),
        typeof(ButtonTextComponent),
        typeof(ButtonTextListenerComponent),
        typeof(CloseButtonComponent),
        typeof(CloseButtonListenerComponent),
        typeof(GenericDialogComponent),
        typeof(GenericPopupComponent),
        typeof(GenericPopupListenerComponent),
        typeof(InfoImageComponent),
        typeof(InfoImageListenerComponent),
        typeof(InfoTextComponent),
        typeof(InfoTextListenerComponent),
        typeof(SelectedItemComponent),
        typeof(TitleTextComponent),
        typeof(TitleTextListenerComponent)
    };
}
