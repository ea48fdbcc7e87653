/// <summary>
/// Owns one instance of each of the six contexts, all created together in the constructor, which
/// then registers entity indices so they exist before any entity is made. sharedInstance is created
/// on first read and can be swapped through its setter.
/// </summary>
public class Contexts {

    static Contexts _sharedInstance;

    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }
            return _sharedInstance;
        }
        // Setting null makes the next read build a fresh Contexts with new, empty contexts.
        set { _sharedInstance = value; }
    }

    public AnimationContext animation { get; set; }
    public ConfigContext config { get; set; }
    public GameContext game { get; set; }
    public InputContext input { get; set; }
    public PlayerContext player { get; set; }
    public UiContext ui { get; set; }

    public Contexts() {
        animation = new AnimationContext();
        config = new ConfigContext();
        game = new GameContext();
        input = new InputContext();
        player = new PlayerContext();
        ui = new UiContext();

        InitializeEntityIndices();
    }

    public const string BlockColor = "BlockColor";

    public void InitializeEntityIndices() {
        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, int>(
            BlockColor,
            game.GetGroup(GameMatcher.BlockColor),
            (e, c) => ((BlockColorComponent)c).index));
    }
}

public static class ContextsExtensions {

    /// <summary>
    /// Works only once InitializeEntityIndices has registered the BlockColor index on this context;
    /// e.g. index 2 returns every entity whose BlockColorComponent.index is 2.
    /// </summary>
    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithBlockColor(this GameContext context, int index) {
        return ((Entitas.EntityIndex<GameEntity, int>)context.GetEntityIndex(Contexts.BlockColor)).GetEntities(index);
    }
}
