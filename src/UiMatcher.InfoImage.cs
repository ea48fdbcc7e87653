/*
 * Caches a matcher for the InfoImage component at index 9, created the first time the property is
 * read.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherInfoImage;

    public static IMatcher<UiEntity> InfoImage { get {
            // Later reads skip construction and return the stored object.
            if(_matcherInfoImage == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.InfoImage);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInfoImage = matcher;
            }

            return _matcherInfoImage;
        }
    }
}
