/*
 * Lazily builds and caches an AllOf matcher over index 5, CloseButtonListener, for reuse by
 * callers of the property.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherCloseButtonListener;

    public static IMatcher<UiEntity> CloseButtonListener { get {
            if(_matcherCloseButtonListener == null) {
                // AllOf with one index matches any entity that has this component, whatever else
                // the entity holds.
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.CloseButtonListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherCloseButtonListener = matcher;
            }

            return _matcherCloseButtonListener;
        }
    }
}
