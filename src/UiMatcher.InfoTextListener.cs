/*
 * Returns the shared AllOf matcher for InfoTextListener, index 12, constructing it on the first
 * request only.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherInfoTextListener;

    public static IMatcher<UiEntity> InfoTextListener { get {
            if(_matcherInfoTextListener == null) {
                // Only index 12 is required, so other components on an entity do not affect the
                // match.
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.InfoTextListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInfoTextListener = matcher;
            }

            return _matcherInfoTextListener;
        }
    }
}
