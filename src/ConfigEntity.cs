/*
 * Gives the configuration context's entity typed accessors over the generic Entitas component
 * store. Each component kind gets a getter, a has-check and Add, Replace and Remove methods, all
 * addressing one slot index from ConfigComponentsLookup. Add and Replace fill a component obtained
 * through CreateComponent, which may come from the entity's pool, then either attach it or swap it
 * in; Remove clears the slot. Breakable is a flag exposed as a bool property. The two listener
 * kinds also have per-listener helpers that edit a shared list and then re-replace the component
 * so change events fire. Callers should check hasX before reading x or calling AddX or RemoveX.
 */
using System.Collections.Generic;
/// <summary>
/// The marker interfaces let code written against them use these same members on this entity type.
/// Apart from the static flag instance below, the class keeps no state of its own beyond the
/// component slots inherited from Entitas.Entity.
/// </summary>
public sealed class ConfigEntity : Entitas.Entity, IBreakableEntity, IGridPositionEntity, IHealthEntity, IIdEntity, IPieceConfigEntity, IPredefinedTrayEntity, IPrefabEntity, ITileConfigEntity, IVisualEntity
{
    /// <summary>
    /// Used for the Breakable flag whenever that slot's pool is empty. Because it is static, every
    /// ConfigEntity flagged at such a moment holds this same object, and no per-entity values are
    /// assigned to it here.
    /// </summary>
    static readonly BreakableComponent breakableComponent = new BreakableComponent();

    /// <summary>
    /// Entitas throws when reading a slot that is empty, so check hasAdsConfig first; the cast
    /// assumes the slot was filled with an AdsConfigComponent by these methods.
    /// </summary>
    public AdsConfigComponent adsConfig { get { return (AdsConfigComponent)GetComponent(ConfigComponentsLookup.AdsConfig); } }
    public bool hasAdsConfig { get { return HasComponent(ConfigComponentsLookup.AdsConfig); } }

    /// <summary>
    /// Entitas rejects AddComponent on a filled slot, so this is for first-time setup only; use
    /// ReplaceAdsConfig to change values. CreateComponent may return a pooled instance holding old
    /// values, which is why every field is assigned before attaching.
    /// </summary>
    public void AddAdsConfig(bool newIsInterstitialEnabled, float newMinInterstitialInterval) {
        var index = ConfigComponentsLookup.AdsConfig;
        var component = CreateComponent<AdsConfigComponent>(index);
        component.isInterstitialEnabled = newIsInterstitialEnabled;
        component.minInterstitialInterval = newMinInterstitialInterval;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component exists: ReplaceComponent attaches when the slot is empty
    /// and otherwise swaps in this new instance and raises the replace event. Editing adsConfig's
    /// fields in place would skip that event, so observers would not see the change.
    /// </summary>
    public void ReplaceAdsConfig(bool newIsInterstitialEnabled, float newMinInterstitialInterval) {
        var index = ConfigComponentsLookup.AdsConfig;
        var component = CreateComponent<AdsConfigComponent>(index);
        component.isInterstitialEnabled = newIsInterstitialEnabled;
        component.minInterstitialInterval = newMinInterstitialInterval;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws on an entity without AdsConfig; guard with hasAdsConfig.
    /// </summary>
    public void RemoveAdsConfig() {
        RemoveComponent(ConfigComponentsLookup.AdsConfig);
    }

    public bool isBreakable {
        get { return HasComponent(ConfigComponentsLookup.Breakable); }
        set {
            // The comparison keeps the setter idempotent. Setting true twice would otherwise call
            // AddComponent on a filled slot and throw, and setting false twice would try to remove
            // a missing component.
            if (value != isBreakable) {
                var index = ConfigComponentsLookup.Breakable;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes a pooled instance when one exists and otherwise falls back to the
                    // shared static one; no fields are assigned, so the choice only decides which
                    // object sits in the slot.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : breakableComponent;
        
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public ColliderConfigComponent colliderConfig { get { return (ColliderConfigComponent)GetComponent(ConfigComponentsLookup.ColliderConfig); } }
    public bool hasColliderConfig { get { return HasComponent(ConfigComponentsLookup.ColliderConfig); } }

    /// <summary>
    /// canCollide and size are stored exactly as given; nothing here rejects a zero or negative
    /// size.
    /// </summary>
    public void AddColliderConfig(bool newCanCollide, UnityEngine.Vector2 newSize) {
        var index = ConfigComponentsLookup.ColliderConfig;
        var component = CreateComponent<ColliderConfigComponent>(index);
        component.canCollide = newCanCollide;
        component.size = newSize;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this rather than AddColliderConfig once the component exists, since Add would throw on
    /// the filled slot.
    /// </summary>
    public void ReplaceColliderConfig(bool newCanCollide, UnityEngine.Vector2 newSize) {
        var index = ConfigComponentsLookup.ColliderConfig;
        var component = CreateComponent<ColliderConfigComponent>(index);
        component.canCollide = newCanCollide;
        component.size = newSize;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if ColliderConfig is absent.
    /// </summary>
    public void RemoveColliderConfig() {
        RemoveComponent(ConfigComponentsLookup.ColliderConfig);
    }

    public ConfigComponent config { get { return (ConfigComponent)GetComponent(ConfigComponentsLookup.Config); } }
    public bool hasConfig { get { return HasComponent(ConfigComponentsLookup.Config); } }

    /// <summary>
    /// The dictionary is stored by reference, not copied, so later edits to newEntities by the
    /// caller show through config.entities. Its values are other ConfigEntity objects keyed by
    /// string, which lets one entity reach the others by key.
    /// </summary>
    public void AddConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = ConfigComponentsLookup.Config;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same dictionary instance again still goes through ReplaceComponent, so observers
    /// are notified even when only the contents changed in place.
    /// </summary>
    public void ReplaceConfig(Dictionary<string, ConfigEntity> newEntities) {
        var index = ConfigComponentsLookup.Config;
        var component = CreateComponent<ConfigComponent>(index);
        component.entities = newEntities;
        ReplaceComponent(index, component);
    }

    public void RemoveConfig() {
        RemoveComponent(ConfigComponentsLookup.Config);
    }

    public ConfigHealthListenerComponent configHealthListener { get { return (ConfigHealthListenerComponent)GetComponent(ConfigComponentsLookup.ConfigHealthListener); } }
    public bool hasConfigHealthListener { get { return HasComponent(ConfigComponentsLookup.ConfigHealthListener); } }

    /// <summary>
    /// Stores the caller's whole list by reference; the single-listener overload below builds the
    /// list up one entry at a time instead.
    /// </summary>
    public void AddConfigHealthListener(List<IConfigHealthListener> newValue) {
        var index = ConfigComponentsLookup.ConfigHealthListener;
        var component = CreateComponent<ConfigHealthListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConfigHealthListener(List<IConfigHealthListener> newValue) {
        var index = ConfigComponentsLookup.ConfigHealthListener;
        var component = CreateComponent<ConfigHealthListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigHealthListener() {
        RemoveComponent(ConfigComponentsLookup.ConfigHealthListener);
    }

    /// <summary>
    /// Appends to the existing list object rather than a copy, then re-replaces the component so
    /// the change is announced. Duplicates are not filtered, so adding the same listener twice
    /// stores it twice. Example: with no component present, a new one-element list is created and
    /// ReplaceConfigHealthListener attaches it, because Replace also works on an empty slot.
    /// </summary>
    public void AddConfigHealthListener(IConfigHealthListener value) {
        var listeners = hasConfigHealthListener
            ? configHealthListener.value
            : new List<IConfigHealthListener>();
        listeners.Add(value);
        ReplaceConfigHealthListener(listeners);
    }

    /// <summary>
    /// Requires the component to be present, because configHealthListener is read without a
    /// has-check. List.Remove drops only the first matching entry and does nothing if the listener
    /// is absent; the component is still replaced in that case. Example: list [A], remove A, count
    /// becomes 0, so the component is removed; with removeComponentWhenEmpty false, the empty list
    /// stays attached instead.
    /// </summary>
    public void RemoveConfigHealthListener(IConfigHealthListener value, bool removeComponentWhenEmpty = true) {
        var listeners = configHealthListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveConfigHealthListener();
        } else {
            ReplaceConfigHealthListener(listeners);
        }
    }

    public ConfigVisualListenerComponent configVisualListener { get { return (ConfigVisualListenerComponent)GetComponent(ConfigComponentsLookup.ConfigVisualListener); } }
    public bool hasConfigVisualListener { get { return HasComponent(ConfigComponentsLookup.ConfigVisualListener); } }

    /// <summary>
    /// Same role as AddConfigHealthListener(List): the list is kept by reference and Add throws if
    /// the slot is already filled.
    /// </summary>
    public void AddConfigVisualListener(List<IConfigVisualListener> newValue) {
        var index = ConfigComponentsLookup.ConfigVisualListener;
        var component = CreateComponent<ConfigVisualListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceConfigVisualListener(List<IConfigVisualListener> newValue) {
        var index = ConfigComponentsLookup.ConfigVisualListener;
        var component = CreateComponent<ConfigVisualListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigVisualListener() {
        RemoveComponent(ConfigComponentsLookup.ConfigVisualListener);
    }

    /// <summary>
    /// Same pattern as the health listener helper: the existing list is mutated, no duplicate check
    /// is made, and the component is replaced so the change is seen.
    /// </summary>
    public void AddConfigVisualListener(IConfigVisualListener value) {
        var listeners = hasConfigVisualListener
            ? configVisualListener.value
            : new List<IConfigVisualListener>();
        listeners.Add(value);
        ReplaceConfigVisualListener(listeners);
    }

    /// <summary>
    /// Needs the component present; an absent listener leaves the list unchanged but still triggers
    /// a replace. With the default flag, removing the last listener detaches the component
    /// entirely.
    /// </summary>
    public void RemoveConfigVisualListener(IConfigVisualListener value, bool removeComponentWhenEmpty = true) {
        var listeners = configVisualListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveConfigVisualListener();
        } else {
            ReplaceConfigVisualListener(listeners);
        }
    }

    public GridConfigComponent gridConfig { get { return (GridConfigComponent)GetComponent(ConfigComponentsLookup.GridConfig); } }
    public bool hasGridConfig { get { return HasComponent(ConfigComponentsLookup.GridConfig); } }

    /// <summary>
    /// tileSize, origin and spacing are only stored here; no check is made for zero tile size or
    /// negative spacing.
    /// </summary>
    public void AddGridConfig(UnityEngine.Vector2 newTileSize, UnityEngine.Vector2 newOrigin, float newSpacing) {
        var index = ConfigComponentsLookup.GridConfig;
        var component = CreateComponent<GridConfigComponent>(index);
        component.tileSize = newTileSize;
        component.origin = newOrigin;
        component.spacing = newSpacing;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component with all three values, so every value must be passed again even
    /// when only one changes.
    /// </summary>
    public void ReplaceGridConfig(UnityEngine.Vector2 newTileSize, UnityEngine.Vector2 newOrigin, float newSpacing) {
        var index = ConfigComponentsLookup.GridConfig;
        var component = CreateComponent<GridConfigComponent>(index);
        component.tileSize = newTileSize;
        component.origin = newOrigin;
        component.spacing = newSpacing;
        ReplaceComponent(index, component);
    }

    public void RemoveGridConfig() {
        RemoveComponent(ConfigComponentsLookup.GridConfig);
    }

    public GridPositionComponent gridPosition { get { return (GridPositionComponent)GetComponent(ConfigComponentsLookup.GridPosition); } }
    public bool hasGridPosition { get { return HasComponent(ConfigComponentsLookup.GridPosition); } }

    /// <summary>
    /// The IntVector2 is stored as given. A second Add on the same entity throws, so moving an
    /// entity means calling ReplaceGridPosition.
    /// </summary>
    public void AddGridPosition(IntVector2 newValue) {
        var index = ConfigComponentsLookup.GridPosition;
        var component = CreateComponent<GridPositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Raises the replace event even when newValue equals the current position, because a new
    /// component object is always swapped in.
    /// </summary>
    public void ReplaceGridPosition(IntVector2 newValue) {
        var index = ConfigComponentsLookup.GridPosition;
        var component = CreateComponent<GridPositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGridPosition() {
        RemoveComponent(ConfigComponentsLookup.GridPosition);
    }

    public HealthComponent health { get { return (HealthComponent)GetComponent(ConfigComponentsLookup.Health); } }
    public bool hasHealth { get { return HasComponent(ConfigComponentsLookup.Health); } }

    /// <summary>
    /// Any int is accepted, including zero and negatives; there is no clamp here.
    /// </summary>
    public void AddHealth(int newValue) {
        var index = ConfigComponentsLookup.Health;
        var component = CreateComponent<HealthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call creates a new component, so code that wants the replace event must use this
    /// instead of assigning health.value directly.
    /// </summary>
    public void ReplaceHealth(int newValue) {
        var index = ConfigComponentsLookup.Health;
        var component = CreateComponent<HealthComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHealth() {
        RemoveComponent(ConfigComponentsLookup.Health);
    }

    public IdComponent id { get { return (IdComponent)GetComponent(ConfigComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(ConfigComponentsLookup.Id); } }

    /// <summary>
    /// Null, empty or duplicate ids across entities are not checked here.
    /// </summary>
    public void AddId(string newValue) {
        var index = ConfigComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing the id does not update any dictionary that already maps the old id to this entity.
    /// </summary>
    public void ReplaceId(string newValue) {
        var index = ConfigComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(ConfigComponentsLookup.Id);
    }

    public InfoComponent info { get { return (InfoComponent)GetComponent(ConfigComponentsLookup.Info); } }
    public bool hasInfo { get { return HasComponent(ConfigComponentsLookup.Info); } }

    /// <summary>
    /// All four strings are stored as given; null is accepted for any of them.
    /// </summary>
    public void AddInfo(string newTitle, string newDescription, string newVisual, string newPackVisual) {
        var index = ConfigComponentsLookup.Info;
        var component = CreateComponent<InfoComponent>(index);
        component.title = newTitle;
        component.description = newDescription;
        component.visual = newVisual;
        component.packVisual = newPackVisual;
        AddComponent(index, component);
    }

    public void ReplaceInfo(string newTitle, string newDescription, string newVisual, string newPackVisual) {
        var index = ConfigComponentsLookup.Info;
        var component = CreateComponent<InfoComponent>(index);
        component.title = newTitle;
        component.description = newDescription;
        component.visual = newVisual;
        component.packVisual = newPackVisual;
        ReplaceComponent(index, component);
    }

    public void RemoveInfo() {
        RemoveComponent(ConfigComponentsLookup.Info);
    }

    public LifeConfigComponent lifeConfig { get { return (LifeConfigComponent)GetComponent(ConfigComponentsLookup.LifeConfig); } }
    public bool hasLifeConfig { get { return HasComponent(ConfigComponentsLookup.LifeConfig); } }

    /// <summary>
    /// startValue, cooldown and refillCost are plain ints with no range check; this code does not
    /// fix their units.
    /// </summary>
    public void AddLifeConfig(int newStartValue, int newCooldown, int newRefillCost) {
        var index = ConfigComponentsLookup.LifeConfig;
        var component = CreateComponent<LifeConfigComponent>(index);
        component.startValue = newStartValue;
        component.cooldown = newCooldown;
        component.refillCost = newRefillCost;
        AddComponent(index, component);
    }

    public void ReplaceLifeConfig(int newStartValue, int newCooldown, int newRefillCost) {
        var index = ConfigComponentsLookup.LifeConfig;
        var component = CreateComponent<LifeConfigComponent>(index);
        component.startValue = newStartValue;
        component.cooldown = newCooldown;
        component.refillCost = newRefillCost;
        ReplaceComponent(index, component);
    }

    public void RemoveLifeConfig() {
        RemoveComponent(ConfigComponentsLookup.LifeConfig);
    }

    public PieceConfigComponent pieceConfig { get { return (PieceConfigComponent)GetComponent(ConfigComponentsLookup.PieceConfig); } }
    public bool hasPieceConfig { get { return HasComponent(ConfigComponentsLookup.PieceConfig); } }

    /// <summary>
    /// The block list is kept by reference, and size is stored separately without being checked
    /// against the blocks.
    /// </summary>
    public void AddPieceConfig(List<PieceConfigBlock> newBlocks, IntVector2 newSize) {
        var index = ConfigComponentsLookup.PieceConfig;
        var component = CreateComponent<PieceConfigComponent>(index);
        component.blocks = newBlocks;
        component.size = newSize;
        AddComponent(index, component);
    }

    /// <summary>
    /// Mutating the old blocks list and passing it back still swaps in a new component, so
    /// observers see a replace.
    /// </summary>
    public void ReplacePieceConfig(List<PieceConfigBlock> newBlocks, IntVector2 newSize) {
        var index = ConfigComponentsLookup.PieceConfig;
        var component = CreateComponent<PieceConfigComponent>(index);
        component.blocks = newBlocks;
        component.size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemovePieceConfig() {
        RemoveComponent(ConfigComponentsLookup.PieceConfig);
    }

    public PieceWeightsComponent pieceWeights { get { return (PieceWeightsComponent)GetComponent(ConfigComponentsLookup.PieceWeights); } }
    public bool hasPieceWeights { get { return HasComponent(ConfigComponentsLookup.PieceWeights); } }

    /// <summary>
    /// The three arrays are stored as given, with no comparison of their lengths; each element
    /// dictionary is kept by reference.
    /// </summary>
    public void AddPieceWeights(string[] newPieces, Dictionary<int, int>[] newColors, Dictionary<int, float>[] newWeights) {
        var index = ConfigComponentsLookup.PieceWeights;
        var component = CreateComponent<PieceWeightsComponent>(index);
        component.pieces = newPieces;
        component.colors = newColors;
        component.weights = newWeights;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three arrays must be supplied again, since the new component replaces the old one whole.
    /// </summary>
    public void ReplacePieceWeights(string[] newPieces, Dictionary<int, int>[] newColors, Dictionary<int, float>[] newWeights) {
        var index = ConfigComponentsLookup.PieceWeights;
        var component = CreateComponent<PieceWeightsComponent>(index);
        component.pieces = newPieces;
        component.colors = newColors;
        component.weights = newWeights;
        ReplaceComponent(index, component);
    }

    public void RemovePieceWeights() {
        RemoveComponent(ConfigComponentsLookup.PieceWeights);
    }

    public PredefinedTrayComponent predefinedTray { get { return (PredefinedTrayComponent)GetComponent(ConfigComponentsLookup.PredefinedTray); } }
    public bool hasPredefinedTray { get { return HasComponent(ConfigComponentsLookup.PredefinedTray); } }

    /// <summary>
    /// The array is stored by reference; an empty or null array is accepted.
    /// </summary>
    public void AddPredefinedTray(PieceBlock[] newPieces) {
        var index = ConfigComponentsLookup.PredefinedTray;
        var component = CreateComponent<PredefinedTrayComponent>(index);
        component.pieces = newPieces;
        AddComponent(index, component);
    }

    public void ReplacePredefinedTray(PieceBlock[] newPieces) {
        var index = ConfigComponentsLookup.PredefinedTray;
        var component = CreateComponent<PredefinedTrayComponent>(index);
        component.pieces = newPieces;
        ReplaceComponent(index, component);
    }

    public void RemovePredefinedTray() {
        RemoveComponent(ConfigComponentsLookup.PredefinedTray);
    }

    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(ConfigComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(ConfigComponentsLookup.Prefab); } }

    /// <summary>
    /// Stores the name string only; nothing here resolves or checks it.
    /// </summary>
    public void AddPrefab(string newName) {
        var index = ConfigComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        AddComponent(index, component);
    }

    public void ReplacePrefab(string newName) {
        var index = ConfigComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab() {
        RemoveComponent(ConfigComponentsLookup.Prefab);
    }

    public ScoreConfigComponent scoreConfig { get { return (ScoreConfigComponent)GetComponent(ConfigComponentsLookup.ScoreConfig); } }
    public bool hasScoreConfig { get { return HasComponent(ConfigComponentsLookup.ScoreConfig); } }

    /// <summary>
    /// The five values are stored without validation. The field name clearLineMuiltiplier follows
    /// the parameter spelling, so readers of the component must use that exact name.
    /// </summary>
    public void AddScoreConfig(int newBlockScoreValue, float newClearLineMuiltiplier, float newMultipleLineMultiplier, int newScoreToGold, int newStarsPerLevel) {
        var index = ConfigComponentsLookup.ScoreConfig;
        var component = CreateComponent<ScoreConfigComponent>(index);
        component.blockScoreValue = newBlockScoreValue;
        component.clearLineMuiltiplier = newClearLineMuiltiplier;
        component.multipleLineMultiplier = newMultipleLineMultiplier;
        component.scoreToGold = newScoreToGold;
        component.starsPerLevel = newStarsPerLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Like the other Replace methods, this works on an entity that lacks ScoreConfig and attaches
    /// it.
    /// </summary>
    public void ReplaceScoreConfig(int newBlockScoreValue, float newClearLineMuiltiplier, float newMultipleLineMultiplier, int newScoreToGold, int newStarsPerLevel) {
        var index = ConfigComponentsLookup.ScoreConfig;
        var component = CreateComponent<ScoreConfigComponent>(index);
        component.blockScoreValue = newBlockScoreValue;
        component.clearLineMuiltiplier = newClearLineMuiltiplier;
        component.multipleLineMultiplier = newMultipleLineMultiplier;
        component.scoreToGold = newScoreToGold;
        component.starsPerLevel = newStarsPerLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveScoreConfig() {
        RemoveComponent(ConfigComponentsLookup.ScoreConfig);
    }

    public TileConfigComponent tileConfig { get { return (TileConfigComponent)GetComponent(ConfigComponentsLookup.TileConfig); } }
    public bool hasTileConfig { get { return HasComponent(ConfigComponentsLookup.TileConfig); } }

    /// <summary>
    /// Same shape as PieceConfig: a PieceConfigBlock list plus a size, kept by reference with no
    /// consistency check between them.
    /// </summary>
    public void AddTileConfig(List<PieceConfigBlock> newTiles, IntVector2 newSize) {
        var index = ConfigComponentsLookup.TileConfig;
        var component = CreateComponent<TileConfigComponent>(index);
        component.tiles = newTiles;
        component.size = newSize;
        AddComponent(index, component);
    }

    public void ReplaceTileConfig(List<PieceConfigBlock> newTiles, IntVector2 newSize) {
        var index = ConfigComponentsLookup.TileConfig;
        var component = CreateComponent<TileConfigComponent>(index);
        component.tiles = newTiles;
        component.size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemoveTileConfig() {
        RemoveComponent(ConfigComponentsLookup.TileConfig);
    }

    public TutorialConfigComponent tutorialConfig { get { return (TutorialConfigComponent)GetComponent(ConfigComponentsLookup.TutorialConfig); } }
    public bool hasTutorialConfig { get { return HasComponent(ConfigComponentsLookup.TutorialConfig); } }

    /// <summary>
    /// The positions list is kept by reference; an empty list is accepted.
    /// </summary>
    public void AddTutorialConfig(List<IntVector2> newPiecePositions) {
        var index = ConfigComponentsLookup.TutorialConfig;
        var component = CreateComponent<TutorialConfigComponent>(index);
        component.piecePositions = newPiecePositions;
        AddComponent(index, component);
    }

    public void ReplaceTutorialConfig(List<IntVector2> newPiecePositions) {
        var index = ConfigComponentsLookup.TutorialConfig;
        var component = CreateComponent<TutorialConfigComponent>(index);
        component.piecePositions = newPiecePositions;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialConfig() {
        RemoveComponent(ConfigComponentsLookup.TutorialConfig);
    }

    public VisualComponent visual { get { return (VisualComponent)GetComponent(ConfigComponentsLookup.Visual); } }
    public bool hasVisual { get { return HasComponent(ConfigComponentsLookup.Visual); } }

    /// <summary>
    /// Stores the path string only; nothing here loads or checks it.
    /// </summary>
    public void AddVisual(string newPath) {
        var index = ConfigComponentsLookup.Visual;
        var component = CreateComponent<VisualComponent>(index);
        component.path = newPath;
        AddComponent(index, component);
    }

    public void ReplaceVisual(string newPath) {
        var index = ConfigComponentsLookup.Visual;
        var component = CreateComponent<VisualComponent>(index);
        component.path = newPath;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Like every Remove method here, this throws on an entity that lacks the component.
    /// </summary>
    public void RemoveVisual() {
        RemoveComponent(ConfigComponentsLookup.Visual);
    }
}
