/*
 * Returns one cached AllOf matcher over ButtonTextListener, index 3, so every caller shares the
 * same matcher object.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherButtonTextListener;

    public static IMatcher<UiEntity> ButtonTextListener { get {
            // A null field means nothing has been built yet; after the first read this branch is
            // skipped.
            if(_matcherButtonTextListener == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.ButtonTextListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherButtonTextListener = matcher;
            }

            return _matcherButtonTextListener;
        }
    }
}
