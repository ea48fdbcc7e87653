/*
 * Creates on first use, and afterwards returns, a matcher for entities holding GenericPopup, the
 * component at index 7.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherGenericPopup;

    public static IMatcher<UiEntity> GenericPopup { get {
            // A null field is the only trigger for construction.
            if(_matcherGenericPopup == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.GenericPopup);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGenericPopup = matcher;
            }

            return _matcherGenericPopup;
        }
    }
}
