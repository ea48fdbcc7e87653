/*
 * Groups two reactive systems that tell player-context listeners about level scores and themes.
 * Each one collects player entities that gained the watched component, and a replace counts as
 * well because groups report it as added. Each keeps only the entities that still have the
 * component, then calls every listener found on every entity of its listener group, not just the
 * listeners on the changed entity. Level scores are added before themes, so they run first.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerEventSystems : Feature {
    public PlayerEventSystems(Contexts contexts) {
        Add(new LevelScoresEventSystem(contexts)); // priority 0
        Add(new ThemeEventSystem(contexts)); // priority 0
    }
}

public sealed class LevelScoresEventSystem : ListenerEventSystem<PlayerEntity, ILevelScoresListener> {
    public LevelScoresEventSystem(Contexts contexts) : base(contexts.player, contexts.player.GetGroup(PlayerMatcher.LevelScoresListener),
        e => e.hasLevelScores, e => e.levelScoresListener.value, (listener, e) => listener.OnLevelScores(e, e.levelScores.values)) { }
    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) { return context.CreateCollector(PlayerMatcher.LevelScores.Added()); }
}
public sealed class ThemeEventSystem : ListenerEventSystem<PlayerEntity, IThemeListener> {
    public ThemeEventSystem(Contexts contexts) : base(contexts.player, contexts.player.GetGroup(PlayerMatcher.ThemeListener),
        e => e.hasTheme, e => e.themeListener.value, (listener, e) => listener.OnTheme(e, e.theme.current, e.theme.purchasedThemes)) { }
    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context) { return context.CreateCollector(PlayerMatcher.Theme.Added()); }
}
