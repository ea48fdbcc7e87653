/*
 * Provides a cached matcher for TitleText, index 14, created on first access and then shared.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherTitleText;

    public static IMatcher<UiEntity> TitleText { get {
            if(_matcherTitleText == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.TitleText);
                // Sets the name table so this matcher's index maps to "TitleText".
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherTitleText = matcher;
            }

            return _matcherTitleText;
        }
    }
}
