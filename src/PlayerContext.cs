/// <summary>
/// Holds the Player-context entities and adds shortcuts for components kept on at most one entity:
/// LevelScores, PlayedLevels and Theme with values, and PlayerData and Selected as flags. Each
/// shortcut finds its entity through GetGroup with the matching PlayerMatcher entry and
/// GetSingleEntity, which gives null when nothing matches. Set* creates a new entity and throws if
/// one already exists, Replace* updates the existing entity or falls back to Set*, and Remove*
/// destroys the whole entity, not just the component.
/// </summary>
public sealed class PlayerContext : Entitas.Context<PlayerEntity> {

    /// <summary>
    /// Registers 22 component slots from PlayerComponentsLookup, starts creation indices at 0,
    /// names the context "Player", and gives every entity a SafeAERC reference counter.
    /// </summary>
    public PlayerContext()
        : base(
            PlayerComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Player",
                PlayerComponentsLookup.componentNames,
                PlayerComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// Null when no entity has LevelScores; more than one match makes GetSingleEntity throw.
    /// </summary>
    public PlayerEntity levelScoresEntity { get { return GetGroup(PlayerMatcher.LevelScores).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the entity without a null check, so it throws when hasLevelScores is false.
    /// </summary>
    public LevelScoresComponent levelScores { get { return levelScoresEntity.levelScores; } }
    public bool hasLevelScores { get { return levelScoresEntity != null; } }

    public PlayerEntity SetLevelScores(System.Collections.Generic.Dictionary<string, long> newValues) {
        if (hasLevelScores) {
            // Refuses a second LevelScores entity, which would make every later levelScoresEntity
            // lookup fail.
            throw new Entitas.EntitasException("Could not set LevelScores!\n" + this + " already has an entity with LevelScoresComponent!",
                "You should check if the context already has a levelScoresEntity before setting it or use context.ReplaceLevelScores().");
        }
        var entity = CreateEntity();
        entity.AddLevelScores(newValues);
        return entity;
    }

    public void ReplaceLevelScores(System.Collections.Generic.Dictionary<string, long> newValues) {
        var entity = levelScoresEntity;
        if (entity == null) {
            // With no entity yet, Replace creates one through Set, so a single call works whether
            // or not LevelScores exists.
            entity = SetLevelScores(newValues);
        } else {
            entity.ReplaceLevelScores(newValues);
        }
    }

    public void RemoveLevelScores() {
        // Destroys the entity holding LevelScores along with any other components on it; with no
        // such entity the null reference throws.
        levelScoresEntity.Destroy();
    }

    public PlayerEntity playedLevelsEntity { get { return GetGroup(PlayerMatcher.PlayedLevels).GetSingleEntity(); } }
    public PlayedLevelsComponent playedLevels { get { return playedLevelsEntity.playedLevels; } }
    public bool hasPlayedLevels { get { return playedLevelsEntity != null; } }

    public PlayerEntity SetPlayedLevels(System.Collections.Generic.Dictionary<string, int> newDict) {
        if (hasPlayedLevels) {
            throw new Entitas.EntitasException("Could not set PlayedLevels!\n" + this + " already has an entity with PlayedLevelsComponent!",
                "You should check if the context already has a playedLevelsEntity before setting it or use context.ReplacePlayedLevels().");
        }
        var entity = CreateEntity();
        entity.AddPlayedLevels(newDict);
        return entity;
    }

    public void ReplacePlayedLevels(System.Collections.Generic.Dictionary<string, int> newDict) {
        var entity = playedLevelsEntity;
        if (entity == null) {
            entity = SetPlayedLevels(newDict);
        } else {
            entity.ReplacePlayedLevels(newDict);
        }
    }

    public void RemovePlayedLevels() {
        playedLevelsEntity.Destroy();
    }

    public PlayerEntity playerDataEntity { get { return GetGroup(PlayerMatcher.PlayerData).GetSingleEntity(); } }

    public bool isPlayerData {
        get { return playerDataEntity != null; }
        set {
            var entity = playerDataEntity;
            // Acts only when the requested state differs: true while an entity exists, or false
            // while none does, changes nothing, so the flag never yields two entities.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerData = true;
                } else {
                    // Clearing the flag destroys the entity itself, so any other component on it
                    // goes too.
                    entity.Destroy();
                }
            }
        }
    }

    public PlayerEntity selectedEntity { get { return GetGroup(PlayerMatcher.Selected).GetSingleEntity(); } }

    public bool isSelected {
        get { return selectedEntity != null; }
        set {
            var entity = selectedEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isSelected = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public PlayerEntity themeEntity { get { return GetGroup(PlayerMatcher.Theme).GetSingleEntity(); } }
    /// <summary>
    /// Like levelScores, this throws when no Theme entity exists.
    /// </summary>
    public ThemeComponent theme { get { return themeEntity.theme; } }
    public bool hasTheme { get { return themeEntity != null; } }

    public PlayerEntity SetTheme(string newCurrent, System.Collections.Generic.List<string> newPurchasedThemes) {
        if (hasTheme) {
            throw new Entitas.EntitasException("Could not set Theme!\n" + this + " already has an entity with ThemeComponent!",
                "You should check if the context already has a themeEntity before setting it or use context.ReplaceTheme().");
        }
        var entity = CreateEntity();
        // Both values go onto the one entity: newCurrent and the newPurchasedThemes list.
        entity.AddTheme(newCurrent, newPurchasedThemes);
        return entity;
    }

    public void ReplaceTheme(string newCurrent, System.Collections.Generic.List<string> newPurchasedThemes) {
        var entity = themeEntity;
        if (entity == null) {
            entity = SetTheme(newCurrent, newPurchasedThemes);
        } else {
            entity.ReplaceTheme(newCurrent, newPurchasedThemes);
        }
    }

    public void RemoveTheme() {
        themeEntity.Destroy();
    }
}
