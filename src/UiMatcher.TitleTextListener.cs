/*
 * Gives access to the matcher for TitleTextListener, the last component at index 15, building it
 * once on demand.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherTitleTextListener;

    public static IMatcher<UiEntity> TitleTextListener { get {
            if(_matcherTitleTextListener == null) {
                // Index 15 is TotalComponents minus one, the highest valid index in
                // UiComponentsLookup.
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.TitleTextListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherTitleTextListener = matcher;
            }

            return _matcherTitleTextListener;
        }
    }
}
