/// <summary>
/// Supplies one cached Entitas matcher per Player component, each matching entities that have that
/// single component, plus AllOf and AnyOf helpers for combined conditions. Each getter builds its
/// matcher on first read from the PlayerComponentsLookup index, attaches componentNames so the
/// matcher is labelled with names, and stores it in its static field, so later reads return that
/// same instance. The static fields are shared program-wide and start null; nothing here resets
/// them.
/// </summary>
public sealed class PlayerMatcher {
    /// <summary>
    /// Each backing field stays null until its getter first runs and then holds the instance that
    /// every later read returns.
    /// </summary>
    static Entitas.IMatcher<PlayerEntity> _matcherChangeThemeCommand;
    static Entitas.IMatcher<PlayerEntity> _matcherId;
    static Entitas.IMatcher<PlayerEntity> _matcherLevelScores;
    static Entitas.IMatcher<PlayerEntity> _matcherLevelScoresListener;
    static Entitas.IMatcher<PlayerEntity> _matcherPieceConfig;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayedLevels;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayedLevelsListener;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayerData;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayerScoreListener;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayerSelectedListener;
    static Entitas.IMatcher<PlayerEntity> _matcherPlayerSelectedRemovedListener;
    static Entitas.IMatcher<PlayerEntity> _matcherPredefinedTray;
    static Entitas.IMatcher<PlayerEntity> _matcherPurchaseThemeCommand;
    static Entitas.IMatcher<PlayerEntity> _matcherSavedLevel;
    static Entitas.IMatcher<PlayerEntity> _matcherSaveLevelCommand;
    static Entitas.IMatcher<PlayerEntity> _matcherScore;
    static Entitas.IMatcher<PlayerEntity> _matcherSelected;
    static Entitas.IMatcher<PlayerEntity> _matcherTheme;
    static Entitas.IMatcher<PlayerEntity> _matcherThemeListener;
    static Entitas.IMatcher<PlayerEntity> _matcherTileConfig;
    static Entitas.IMatcher<PlayerEntity> _matcherTime;
    static Entitas.IMatcher<PlayerEntity> _matcherTimer;

    public static Entitas.IMatcher<PlayerEntity> ChangeThemeCommand {
        get {
            // Lazy creation: the first read builds the matcher, and every later read from any
            // caller gets the same object.
            if (_matcherChangeThemeCommand == null) {
                // AllOf with the single index 0 matches any entity that has ChangeThemeCommand,
                // whatever else it carries; the cast to the concrete Matcher class is what lets
                // componentNames be assigned.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.ChangeThemeCommand);
                // Gives the matcher the name list, so it is labelled ChangeThemeCommand rather
                // than by index 0.
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                // Stored only after the names are set, so a cached matcher always carries them.
                _matcherChangeThemeCommand = matcher;
            }

            return _matcherChangeThemeCommand;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Id {
        get {
            if (_matcherId == null) {
                // Id is index 1; same build-once pattern as above.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Id);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> LevelScores {
        get {
            if (_matcherLevelScores == null) {
                // Index 2; PlayerContext.levelScoresEntity groups by this matcher, so it decides
                // which entity counts as the single LevelScores holder.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.LevelScores);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherLevelScores = matcher;
            }

            return _matcherLevelScores;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> LevelScoresListener {
        get {
            if (_matcherLevelScoresListener == null) {
                // Index 3, LevelScoresListener; it matches on that component alone, not on
                // LevelScores.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.LevelScoresListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherLevelScoresListener = matcher;
            }

            return _matcherLevelScoresListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PieceConfig {
        get {
            if (_matcherPieceConfig == null) {
                // PieceConfig resolves to index 4, so componentNames[4] labels this matcher.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PieceConfig);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPieceConfig = matcher;
            }

            return _matcherPieceConfig;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayedLevels {
        get {
            if (_matcherPlayedLevels == null) {
                // Index 5; playedLevelsEntity in PlayerContext depends on this matcher for its
                // single-entity lookup.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayedLevels);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayedLevels = matcher;
            }

            return _matcherPlayedLevels;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayedLevelsListener {
        get {
            if (_matcherPlayedLevelsListener == null) {
                // Index 6, PlayedLevelsListener, a separate component from PlayedLevels at 5.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayedLevelsListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayedLevelsListener = matcher;
            }

            return _matcherPlayedLevelsListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayerData {
        get {
            if (_matcherPlayerData == null) {
                // Index 7; PlayerData is a flag, and this matcher backs
                // PlayerContext.isPlayerData, which expects at most one entity to match.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerData);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerData = matcher;
            }

            return _matcherPlayerData;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayerScoreListener {
        get {
            if (_matcherPlayerScoreListener == null) {
                // Index 8, PlayerScoreListener; a one-index AllOf, like every getter in this
                // class.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerScoreListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerScoreListener = matcher;
            }

            return _matcherPlayerScoreListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayerSelectedListener {
        get {
            if (_matcherPlayerSelectedListener == null) {
                // Index 9, PlayerSelectedListener.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerSelectedListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerSelectedListener = matcher;
            }

            return _matcherPlayerSelectedListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PlayerSelectedRemovedListener {
        get {
            if (_matcherPlayerSelectedRemovedListener == null) {
                // Index 10; PlayerSelectedRemovedListener has its own index, so entities carrying
                // only PlayerSelectedListener at 9 do not match.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PlayerSelectedRemovedListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPlayerSelectedRemovedListener = matcher;
            }

            return _matcherPlayerSelectedRemovedListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PredefinedTray {
        get {
            if (_matcherPredefinedTray == null) {
                // Index 11, PredefinedTray.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PredefinedTray);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPredefinedTray = matcher;
            }

            return _matcherPredefinedTray;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> PurchaseThemeCommand {
        get {
            if (_matcherPurchaseThemeCommand == null) {
                // Index 12; the component type here is PurchaseThemeCommand itself, as listed in
                // componentTypes.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.PurchaseThemeCommand);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherPurchaseThemeCommand = matcher;
            }

            return _matcherPurchaseThemeCommand;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> SavedLevel {
        get {
            if (_matcherSavedLevel == null) {
                // Index 13, SavedLevel, distinct from SaveLevelCommand at 14.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.SavedLevel);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherSavedLevel = matcher;
            }

            return _matcherSavedLevel;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> SaveLevelCommand {
        get {
            if (_matcherSaveLevelCommand == null) {
                // Index 14, SaveLevelCommand.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.SaveLevelCommand);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherSaveLevelCommand = matcher;
            }

            return _matcherSaveLevelCommand;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Score {
        get {
            if (_matcherScore == null) {
                // Index 15, Score; entry 15 in componentNames and componentTypes is "Score" and
                // ScoreComponent.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Score);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherScore = matcher;
            }

            return _matcherScore;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Selected {
        get {
            if (_matcherSelected == null) {
                // Index 16; PlayerContext.isSelected uses this matcher, so any entity flagged
                // Selected counts toward its single-entity check.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Selected);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherSelected = matcher;
            }

            return _matcherSelected;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Theme {
        get {
            if (_matcherTheme == null) {
                // Index 17; backs PlayerContext.themeEntity, hasTheme and the SetTheme,
                // ReplaceTheme and RemoveTheme shortcuts.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Theme);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTheme = matcher;
            }

            return _matcherTheme;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> ThemeListener {
        get {
            if (_matcherThemeListener == null) {
                // Index 18, ThemeListener.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.ThemeListener);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherThemeListener = matcher;
            }

            return _matcherThemeListener;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> TileConfig {
        get {
            if (_matcherTileConfig == null) {
                // Index 19, TileConfig.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.TileConfig);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTileConfig = matcher;
            }

            return _matcherTileConfig;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Time {
        get {
            if (_matcherTime == null) {
                // Index 20, Time, distinct from Timer at 21.
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Time);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    public static Entitas.IMatcher<PlayerEntity> Timer {
        get {
            if (_matcherTimer == null) {
                // Index 21, the last slot below TotalComponents (22).
                var matcher = (Entitas.Matcher<PlayerEntity>)Entitas.Matcher<PlayerEntity>.AllOf(PlayerComponentsLookup.Timer);
                matcher.componentNames = PlayerComponentsLookup.componentNames;
                _matcherTimer = matcher;
            }

            return _matcherTimer;
        }
    }

    /// <summary>
    /// Passes straight to Entitas and caches nothing, so each call builds a new matcher, and
    /// componentNames is not attached here; for example AllOf(PlayerComponentsLookup.Theme,
    /// PlayerComponentsLookup.ThemeListener) matches entities that have both components.
    /// </summary>
    public static Entitas.IAllOfMatcher<PlayerEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<PlayerEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers such as the cached getters above: AllOf(PlayerMatcher.Score,
    /// PlayerMatcher.Timer) requires both Score and Timer on one entity.
    /// </summary>
    public static Entitas.IAllOfMatcher<PlayerEntity> AllOf(params Entitas.IMatcher<PlayerEntity>[] matchers) {
        return Entitas.Matcher<PlayerEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity that has at least one listed index; AnyOf(16, 17) accepts an entity with
    /// Selected, Theme or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PlayerEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<PlayerEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher form of AnyOf, merging the indices of the given matchers; like the other helpers it
    /// is rebuilt on every call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<PlayerEntity> AnyOf(params Entitas.IMatcher<PlayerEntity>[] matchers) {
        return Entitas.Matcher<PlayerEntity>.AnyOf(matchers);
    }
}
