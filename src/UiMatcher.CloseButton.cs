/*
 * Gives Ui systems a matcher for CloseButton, index 4, which is built once and then kept in a
 * static field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherCloseButton;

    public static IMatcher<UiEntity> CloseButton { get {
            if(_matcherCloseButton == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.CloseButton);
                // The name table is attached before caching, so any returned instance already
                // carries it.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherCloseButton = matcher;
            }

            return _matcherCloseButton;
        }
    }
}
