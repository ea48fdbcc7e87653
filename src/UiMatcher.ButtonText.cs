/*
 * Provides one shared matcher for entities with ButtonText (index 2), created when the property is
 * first read.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherButtonText;

    public static IMatcher<UiEntity> ButtonText { get {
            if(_matcherButtonText == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.ButtonText);
                // componentNames[2] is "ButtonText", the label this matcher pairs with its single
                // index.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherButtonText = matcher;
            }

            return _matcherButtonText;
        }
    }
}
