/// <summary>
/// Entitas context for config entities, built from the component count, names and types in
/// ConfigComponentsLookup, with SafeAERC as each entity's reference counter. Config is held as a
/// single-entity component: lookups read the group of entities that match it, and SetConfig refuses
/// to create a second one.
/// </summary>
public sealed class ConfigContext : Entitas.Context<ConfigEntity> {

    public ConfigContext()
        : base(
            ConfigComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Config",
                ConfigComponentsLookup.componentNames,
                ConfigComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    public ConfigEntity configEntity { get { return GetGroup(ConfigMatcher.Config).GetSingleEntity(); } }
    /// <summary>
    /// Throws NullReferenceException when no Config entity exists, so check hasConfig first.
    /// </summary>
    public ConfigComponent config { get { return configEntity.config; } }
    public bool hasConfig { get { return configEntity != null; } }

    public ConfigEntity SetConfig(System.Collections.Generic.Dictionary<string, ConfigEntity> newEntities) {
        if (hasConfig) {
            throw new Entitas.EntitasException("Could not set Config!\n" + this + " already has an entity with ConfigComponent!",
                "You should check if the context already has a configEntity before setting it or use context.ReplaceConfig().");
        }
        var entity = CreateEntity();
        entity.AddConfig(newEntities);
        return entity;
    }

    public ConfigEntity scoreConfigEntity { get { return GetGroup(ConfigMatcher.ScoreConfig).GetSingleEntity(); } }
}
