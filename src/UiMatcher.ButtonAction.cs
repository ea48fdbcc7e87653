/*
 * Supplies a cached matcher for Ui entities holding ButtonAction, which is index 0 in
 * UiComponentsLookup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherButtonAction;

    public static IMatcher<UiEntity> ButtonAction { get {
            // The matcher is built on the first read only, and each later read returns the same
            // stored instance.
            if(_matcherButtonAction == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.ButtonAction);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherButtonAction = matcher;
            }

            return _matcherButtonAction;
        }
    }
}
