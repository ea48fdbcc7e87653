/*
 * Holds the shared matcher for GenericDialog, index 6. Unlike most entries, this component has no
 * listener counterpart in the lookup table.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {

    static IMatcher<UiEntity> _matcherGenericDialog;

    public static IMatcher<UiEntity> GenericDialog { get {
            if(_matcherGenericDialog == null) {
                var matcher = (Matcher<UiEntity>)Matcher<UiEntity>.AllOf(UiComponentsLookup.GenericDialog);
                // Every matcher in UiMatcher is given this same componentNames array, so they all
                // share one name table.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGenericDialog = matcher;
            }

            return _matcherGenericDialog;
        }
    }
}
