/*
 * Returns a reusable matcher for entities holding GenericPopupListener (index 8). It is cached in
 * a private static field after first access.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherGenericPopupListener;

    public static IMatcher<UiEntity> GenericPopupListener { get {
            if(_matcherGenericPopupListener == null) {
                // The one-element AllOf result is cast to the concrete Matcher so that its
                // componentNames can be set.
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.GenericPopupListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGenericPopupListener = matcher;
            }

            return _matcherGenericPopupListener;
        }
    }
}
