/*
 * Supplies one shared matcher for InfoImageListener, index 10, building it lazily and keeping it
 * in a static field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherInfoImageListener;

    public static IMatcher<UiEntity> InfoImageListener { get {
            if(_matcherInfoImageListener == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.InfoImageListener);
                // The name table lets componentNames[10], "InfoImageListener", stand for this
                // matcher's index.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInfoImageListener = matcher;
            }

            return _matcherInfoImageListener;
        }
    }
}
