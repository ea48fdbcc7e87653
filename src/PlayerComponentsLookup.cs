/// <summary>
/// Maps each Player-context component to a fixed integer index and keeps two parallel arrays, names
/// and types, ordered by those same indices. PlayerContext passes TotalComponents and both arrays
/// to Entitas when it is built, and PlayerMatcher builds its matchers from the index constants and
/// labels them with componentNames.
/// </summary>
public static class PlayerComponentsLookup {
    /// <summary>
    /// Indices run from 0 to 21 without gaps, and each constant is also that component's slot in
    /// both arrays below, so inserting a component shifts every later index and both arrays must
    /// change with it.
    /// </summary>
    public const int ChangeThemeCommand = 0;
    public const int Id = 1;
    public const int LevelScores = 2;
    public const int LevelScoresListener = 3;
    public const int PieceConfig = 4;
    public const int PlayedLevels = 5;
    public const int PlayedLevelsListener = 6;
    public const int PlayerData = 7;
    public const int PlayerScoreListener = 8;
    public const int PlayerSelectedListener = 9;
    public const int PlayerSelectedRemovedListener = 10;
    public const int PredefinedTray = 11;
    public const int PurchaseThemeCommand = 12;
    public const int SavedLevel = 13;
    public const int SaveLevelCommand = 14;
    public const int Score = 15;
    public const int Selected = 16;
    public const int Theme = 17;
    public const int ThemeListener = 18;
    public const int TileConfig = 19;
    public const int Time = 20;
    public const int Timer = 21;

    /// <summary>
    /// Equals the length of both arrays, 22; PlayerContext hands this count to Entitas as the
    /// number of component slots, so index 21 (Timer) is the highest valid one.
    /// </summary>
    public const int TotalComponents = 22;

    /// <summary>
    /// Read by position: componentNames[15] is "Score" because Score = 15.
    /// </summary>
    public static readonly string[] componentNames = {
        "ChangeThemeCommand",
        "Id",
        "LevelScores",
        "LevelScoresListener",
        "PieceConfig",
        "PlayedLevels",
        "PlayedLevelsListener",
        "PlayerData",
        "PlayerScoreListener",
        "PlayerSelectedListener",
        "PlayerSelectedRemovedListener",
        "PredefinedTray",
        "PurchaseThemeCommand",
        "SavedLevel",
        "SaveLevelCommand",
        "Score",
        "Selected",
        "Theme",
        "ThemeListener",
        "TileConfig",
        "Time",
        "Timer"
    };

    /// <summary>
    /// Same order as componentNames; entry 15 is typeof(ScoreComponent), so the name and the type
    /// agree for every index.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ChangeThemeCommand),
        typeof(IdComponent),
        typeof(LevelScoresComponent),
        typeof(LevelScoresListenerComponent),
        typeof(PieceConfigComponent),
        typeof(PlayedLevelsComponent),
        typeof(PlayedLevelsListenerComponent),
        typeof(PlayerDataComponent),
        typeof(PlayerScoreListenerComponent),
        typeof(PlayerSelectedListenerComponent),
        typeof(PlayerSelectedRemovedListenerComponent),
        typeof(PredefinedTrayComponent),
        typeof(PurchaseThemeCommand),
        typeof(SavedLevelComponent),
        typeof(SaveLevelCommand),
        typeof(ScoreComponent),
        typeof(SelectedComponent),
        typeof(ThemeComponent),
        typeof(ThemeListenerComponent),
        typeof(TileConfigComponent),
        typeof(TimeComponent),
        typeof(TimerComponent)
    };
}
