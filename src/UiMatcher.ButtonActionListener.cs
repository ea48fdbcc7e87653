/*
 * Exposes a lazily created, reused matcher that selects Ui entities carrying ButtonActionListener,
 * component index 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherButtonActionListener;

    public static IMatcher<UiEntity> ButtonActionListener { get {
            if(_matcherButtonActionListener == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.ButtonActionListener);
                // The cast to the concrete Matcher is what lets the shared name table be attached
                // here.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherButtonActionListener = matcher;
            }

            return _matcherButtonActionListener;
        }
    }
}
