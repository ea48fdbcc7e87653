/// <summary>
/// Index table for the Config context's components. Each constant is one component's slot, and
/// componentNames and componentTypes list the same components in that index order, so position i in
/// either array matches the constant equal to i. A new component needs a constant, a name and a
/// type at the same position.
/// </summary>
public static class ConfigComponentsLookup {

    public const int AdsConfig = 0;
    public const int Breakable = 1;
    public const int ColliderConfig = 2;
    public const int Config = 3;
    public const int ConfigHealthListener = 4;
    public const int ConfigVisualListener = 5;
    public const int GridConfig = 6;
    public const int GridPosition = 7;
    public const int Health = 8;
    public const int Id = 9;
    public const int Info = 10;
    public const int LifeConfig = 11;
    public const int PieceConfig = 12;
    public const int PieceWeights = 13;
    public const int PredefinedTray = 14;
    public const int Prefab = 15;
    public const int ScoreConfig = 16;
    public const int TileConfig = 17;
    public const int TutorialConfig = 18;
    public const int Visual = 19;

    /// <summary>
    /// The count of indices 0 through 19 above; it must grow whenever a component is added.
    /// </summary>
    public const int TotalComponents = 20;

    /// <summary>
    /// Example: componentNames[13] is "PieceWeights", matching PieceWeights = 13.
    /// </summary>
    public static readonly string[] componentNames = {
        "AdsConfig",
        "Breakable",
        "ColliderConfig",
        "Config",
        "ConfigHealthListener",
        "ConfigVisualListener",
        "GridConfig",
        "GridPosition",
        "Health",
        "Id",
        "Info",
        "LifeConfig",
        "PieceConfig",
        "PieceWeights",
        "PredefinedTray",
        "Prefab",
        "ScoreConfig",
        "TileConfig",
        "TutorialConfig",
        "Visual"
    };

    /// <summary>
    /// Same order again: componentTypes[13] is PieceWeightsComponent, so reordering one array
    /// without the others breaks the mapping.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AdsConfigComponent),
        typeof(BreakableComponent),
        typeof(ColliderConfigComponent),
        typeof(ConfigComponent),
        typeof(ConfigHealthListenerComponent),
        typeof(ConfigVisualListenerComponent),
        typeof(GridConfigComponent),
        typeof(GridPositionComponent),
        typeof(HealthComponent),
        typeof(IdComponent),
        typeof(InfoComponent),
        typeof(LifeConfigComponent),
        typeof(PieceConfigComponent),
        typeof(PieceWeightsComponent),
        typeof(PredefinedTrayComponent),
        typeof(PrefabComponent),
        typeof(ScoreConfigComponent),
        typeof(TileConfigComponent),
        typeof(TutorialConfigComponent),
        typeof(VisualComponent)
    };
}
