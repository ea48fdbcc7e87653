/*
 * Builds lazily and caches a matcher for entities holding InfoText, which UiComponentsLookup
 * places at index 11.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherInfoText;

    public static IMatcher<UiEntity> InfoText { get {
            // Construction happens once, and the static field then keeps the instance.
            if(_matcherInfoText == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.InfoText);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInfoText = matcher;
            }

            return _matcherInfoText;
        }
    }
}
