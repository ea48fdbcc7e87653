/*
 * Typed shortcuts that pass straight to Entitas Matcher<UiEntity>, so Ui code can combine
 * component indices or existing matchers.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class UiMatcher {
    public static IAllOfMatcher<UiEntity> AllOf(params int[] indices) {
        return Matcher<UiEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<UiEntity> AllOf(params IMatcher<UiEntity>[] matchers) {
        return Matcher<UiEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Unlike AllOf, an entity matches here if it has at least one of the given components.
    /// </summary>
    public static IAnyOfMatcher<UiEntity> AnyOf(params int[] indices) {
        return Matcher<UiEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<UiEntity> AnyOf(params IMatcher<UiEntity>[] matchers) {
        return Matcher<UiEntity>.AnyOf(matchers);
    }
}
