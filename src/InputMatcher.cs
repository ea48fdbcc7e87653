/// <summary>
/// The AllOf and AnyOf overloads pass their arguments straight through to
/// Matcher&lt;InputEntity&gt;. Each per-component property builds an AllOf matcher for one index on
/// its first read and caches it in a static field, so later reads return the same instance. The
/// property attaches InputComponentsLookup.componentNames to that matcher before caching it, so the
/// matcher can report component names instead of bare indices.
/// </summary>
public sealed class InputMatcher {

    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<InputEntity> AllOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<InputEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<InputEntity> AnyOf(params Entitas.IMatcher<InputEntity>[] matchers) {
        return Entitas.Matcher<InputEntity>.AnyOf(matchers);
    }

    static Entitas.IMatcher<InputEntity> _matcherInputDown;

    public static Entitas.IMatcher<InputEntity> InputDown {
        get {
            if (_matcherInputDown == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputDown);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputDown = matcher;
            }

            return _matcherInputDown;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputDrag;

    public static Entitas.IMatcher<InputEntity> InputDrag {
        get {
            if (_matcherInputDrag == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputDrag);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputDrag = matcher;
            }

            return _matcherInputDrag;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputPinch;

    public static Entitas.IMatcher<InputEntity> InputPinch {
        get {
            if (_matcherInputPinch == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputPinch);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputPinch = matcher;
            }

            return _matcherInputPinch;
        }
    }

    static Entitas.IMatcher<InputEntity> _matcherInputUp;

    public static Entitas.IMatcher<InputEntity> InputUp {
        get {
            if (_matcherInputUp == null) {
                var matcher = (Entitas.Matcher<InputEntity>)Entitas.Matcher<InputEntity>.AllOf(InputComponentsLookup.InputUp);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputUp = matcher;
            }

            return _matcherInputUp;
        }
    }
}
