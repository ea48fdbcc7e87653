/*
 * Provides a matcher for SelectedItem, index 13, which has no listener entry; the matcher is built
 * once and reused.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherSelectedItem;

    public static IMatcher<UiEntity> SelectedItem { get {
            // An unset field marks the first read, when the matcher is created and stored.
            if(_matcherSelectedItem == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.SelectedItem);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSelectedItem = matcher;
            }

            return _matcherSelectedItem;
        }
    }
}
