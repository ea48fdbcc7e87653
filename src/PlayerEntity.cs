/*
 * Gives a player-context Entitas entity typed accessors for each component listed here: a getter
 * that casts the stored component, a has-check, and Add, Replace and Remove methods, all keyed by
 * a fixed index from PlayerComponentsLookup. Value components are built by CreateComponent, which
 * takes an instance from the entity's pool for that index or makes a new one; the method fills its
 * fields and then attaches it. Flag components are switched through bool properties that fall back
 * on one shared static instance. Listener components hold lists of observers, and single-item
 * helpers change those lists in place and then replace the component so Entitas raises its replace
 * event.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerEntity : Entitas.Entity, IIdEntity, IPieceConfigEntity, IPredefinedTrayEntity, IScoreEntity, ISelectedEntity, ITileConfigEntity
{
    /// <summary>
    /// Falls back to this single instance when the PlayerData flag is set and the pool for that
    /// index is empty. It is attached without any field being set, so every PlayerEntity may hold
    /// this same object as its marker.
    /// </summary>
    static readonly PlayerDataComponent playerDataComponent = new PlayerDataComponent();

    /// <summary>
    /// Shared fallback instance for the SaveLevelCommand flag. It is used the same way as the
    /// PlayerData instance above.
    /// </summary>
    static readonly SaveLevelCommand saveLevelCommandComponent = new SaveLevelCommand();

    /// <summary>
    /// Shared fallback instance for the Selected flag. isSelected uses it only when no pooled
    /// instance is left.
    /// </summary>
    static readonly SelectedComponent selectedComponent = new SelectedComponent();

    /// <summary>
    /// Does no setup. Components attach only through the Add, Replace and flag members below.
    /// </summary>
    public PlayerEntity()
    {
    }

    /// <summary>
    /// Casts whatever is stored at the ChangeThemeCommand index. Check hasChangeThemeCommand first,
    /// because Entitas throws when the entity lacks the component.
    /// </summary>
    public ChangeThemeCommand changeThemeCommand
    {
        get
        {
            return (ChangeThemeCommand) GetComponent(PlayerComponentsLookup.ChangeThemeCommand);
        }
    }

    public bool hasChangeThemeCommand
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.ChangeThemeCommand);
        }
    }

    /// <summary>
    /// Takes a pooled or new component, sets themeId and then attaches it. Entitas throws if a
    /// ChangeThemeCommand is already attached, so a second command has to go through
    /// ReplaceChangeThemeCommand.
    /// </summary>
    public void AddChangeThemeCommand(string newThemeId)
    {
        var index = PlayerComponentsLookup.ChangeThemeCommand;
        var component = CreateComponent<ChangeThemeCommand>(index);
        component.themeId = newThemeId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component instead of editing the attached one. The old instance goes back to
    /// the pool, and observers see a replacement even when newThemeId equals the current value.
    /// </summary>
    public void ReplaceChangeThemeCommand(string newThemeId)
    {
        var index = PlayerComponentsLookup.ChangeThemeCommand;
        var component = CreateComponent<ChangeThemeCommand>(index);
        component.themeId = newThemeId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when no ChangeThemeCommand is attached. The removed instance returns to the
    /// pool and can come back from a later CreateComponent call.
    /// </summary>
    public void RemoveChangeThemeCommand()
    {
        RemoveComponent(PlayerComponentsLookup.ChangeThemeCommand);
    }

    public IdComponent id
    {
        get
        {
            return (IdComponent) GetComponent(PlayerComponentsLookup.Id);
        }
    }

    public bool hasId
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.Id);
        }
    }

    /// <summary>
    /// Stores newValue as given, with no check for null, emptiness or uniqueness across entities.
    /// </summary>
    public void AddId(string newValue)
    {
        var index = PlayerComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works like AddId when no Id is attached, because ReplaceComponent also adds. It therefore
    /// will not throw on a first call.
    /// </summary>
    public void ReplaceId(string newValue)
    {
        var index = PlayerComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId()
    {
        RemoveComponent(PlayerComponentsLookup.Id);
    }

    public LevelScoresComponent levelScores
    {
        get
        {
            return (LevelScoresComponent) GetComponent(PlayerComponentsLookup.LevelScores);
        }
    }

    public bool hasLevelScores
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.LevelScores);
        }
    }

    /// <summary>
    /// Keeps a reference to newValues, not a copy. Later edits to that dictionary change the
    /// attached component without raising any event, so call ReplaceLevelScores after editing if
    /// observers must react.
    /// </summary>
    public void AddLevelScores(System.Collections.Generic.Dictionary<string,long> newValues)
    {
        var index = PlayerComponentsLookup.LevelScores;
        var component = CreateComponent<LevelScoresComponent>(index);
        component.values = newValues;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same dictionary already attached still swaps in a new component wrapper. This is
    /// how a caller signals that the dictionary's contents changed.
    /// </summary>
    public void ReplaceLevelScores(System.Collections.Generic.Dictionary<string,long> newValues)
    {
        var index = PlayerComponentsLookup.LevelScores;
        var component = CreateComponent<LevelScoresComponent>(index);
        component.values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelScores()
    {
        RemoveComponent(PlayerComponentsLookup.LevelScores);
    }

    public LevelScoresListenerComponent levelScoresListener
    {
        get
        {
            return (LevelScoresListenerComponent) GetComponent(PlayerComponentsLookup.LevelScoresListener);
        }
    }

    public bool hasLevelScoresListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.LevelScoresListener);
        }
    }

    /// <summary>
    /// Attaches the given list itself as the listener collection. The single-listener overloads
    /// further down add to and remove from this same list object.
    /// </summary>
    public void AddLevelScoresListener(System.Collections.Generic.List<ILevelScoresListener> newValue)
    {
        var index = PlayerComponentsLookup.LevelScoresListener;
        var component = CreateComponent<LevelScoresListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLevelScoresListener(System.Collections.Generic.List<ILevelScoresListener> newValue)
    {
        var index = PlayerComponentsLookup.LevelScoresListener;
        var component = CreateComponent<LevelScoresListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelScoresListener()
    {
        RemoveComponent(PlayerComponentsLookup.LevelScoresListener);
    }

    /// <summary>
    /// Reuses the attached list if there is one; otherwise it starts an empty list. It appends
    /// value and replaces the component, which adds the component on first use. Nothing checks for
    /// duplicates: adding listener A twice leaves [A, A], so A is in the list twice.
    /// </summary>
    public void AddLevelScoresListener(ILevelScoresListener value)
    {
        var listeners = hasLevelScoresListener
            ? levelScoresListener.value
            : new System.Collections.Generic.List<ILevelScoresListener>();
        listeners.Add(value);
        // Replacing with the same list object, not just mutating it, makes Entitas raise its
        // replace event for this index.
        ReplaceLevelScoresListener(listeners);
    }

    /// <summary>
    /// Reads levelScoresListener.value with no has-check, so the component must already be attached
    /// or the getter throws.
    /// </summary>
    public void RemoveLevelScoresListener(ILevelScoresListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = levelScoresListener.value;
        // List.Remove drops only the first match. Removing A from [A, A] leaves [A] with Count 1,
        // so the else branch replaces the component rather than removing it.
        listeners.Remove(value);
        // With removeComponentWhenEmpty false, an empty list stays attached and
        // hasLevelScoresListener remains true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveLevelScoresListener();
        } else {
            ReplaceLevelScoresListener(listeners);
        }
    }

    public PieceConfigComponent pieceConfig
    {
        get
        {
            return (PieceConfigComponent) GetComponent(PlayerComponentsLookup.PieceConfig);
        }
    }

    public bool hasPieceConfig
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PieceConfig);
        }
    }

    /// <summary>
    /// Sets blocks and size together in one component. Changing only the size still requires
    /// passing a blocks list again.
    /// </summary>
    public void AddPieceConfig(System.Collections.Generic.List<PieceConfigBlock> newBlocks, IntVector2 newSize)
    {
        var index = PlayerComponentsLookup.PieceConfig;
        var component = CreateComponent<PieceConfigComponent>(index);
        component.blocks = newBlocks;
        component.size = newSize;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores newBlocks by reference. Editing the list afterwards changes the attached component
    /// without a replace event.
    /// </summary>
    public void ReplacePieceConfig(System.Collections.Generic.List<PieceConfigBlock> newBlocks, IntVector2 newSize)
    {
        var index = PlayerComponentsLookup.PieceConfig;
        var component = CreateComponent<PieceConfigComponent>(index);
        component.blocks = newBlocks;
        component.size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemovePieceConfig()
    {
        RemoveComponent(PlayerComponentsLookup.PieceConfig);
    }

    public PlayedLevelsComponent playedLevels
    {
        get
        {
            return (PlayedLevelsComponent) GetComponent(PlayerComponentsLookup.PlayedLevels);
        }
    }

    public bool hasPlayedLevels
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PlayedLevels);
        }
    }

    /// <summary>
    /// dict is stored by reference, like the other collection fields on this entity.
    /// </summary>
    public void AddPlayedLevels(System.Collections.Generic.Dictionary<string,int> newDict)
    {
        var index = PlayerComponentsLookup.PlayedLevels;
        var component = CreateComponent<PlayedLevelsComponent>(index);
        component.dict = newDict;
        AddComponent(index, component);
    }

    public void ReplacePlayedLevels(System.Collections.Generic.Dictionary<string,int> newDict)
    {
        var index = PlayerComponentsLookup.PlayedLevels;
        var component = CreateComponent<PlayedLevelsComponent>(index);
        component.dict = newDict;
        ReplaceComponent(index, component);
    }

    public void RemovePlayedLevels()
    {
        RemoveComponent(PlayerComponentsLookup.PlayedLevels);
    }

    public PlayedLevelsListenerComponent playedLevelsListener
    {
        get
        {
            return (PlayedLevelsListenerComponent) GetComponent(PlayerComponentsLookup.PlayedLevelsListener);
        }
    }

    public bool hasPlayedLevelsListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PlayedLevelsListener);
        }
    }

    /// <summary>
    /// The list passed here is the one the single-listener helpers below will change in place.
    /// </summary>
    public void AddPlayedLevelsListener(System.Collections.Generic.List<IPlayedLevelsListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayedLevelsListener;
        var component = CreateComponent<PlayedLevelsListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayedLevelsListener(System.Collections.Generic.List<IPlayedLevelsListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayedLevelsListener;
        var component = CreateComponent<PlayedLevelsListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayedLevelsListener()
    {
        RemoveComponent(PlayerComponentsLookup.PlayedLevelsListener);
    }

    /// <summary>
    /// Uses the same pattern as the level-score helper: reuse or create the list, append, then
    /// replace. The first call adds the component, and repeated adds of one listener pile up as
    /// duplicates.
    /// </summary>
    public void AddPlayedLevelsListener(IPlayedLevelsListener value)
    {
        var listeners = hasPlayedLevelsListener
            ? playedLevelsListener.value
            : new System.Collections.Generic.List<IPlayedLevelsListener>();
        listeners.Add(value);
        ReplacePlayedLevelsListener(listeners);
    }

    /// <summary>
    /// Requires the component to be present. Only the first matching listener is removed, and the
    /// component is dropped only when the list becomes empty and removeComponentWhenEmpty is true.
    /// </summary>
    public void RemovePlayedLevelsListener(IPlayedLevelsListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = playedLevelsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayedLevelsListener();
        } else {
            ReplacePlayedLevelsListener(listeners);
        }
    }

    /// <summary>
    /// The getter only tests whether the component is present.
    /// </summary>
    public bool isPlayerData
    {
        get { return HasComponent(PlayerComponentsLookup.PlayerData); }
        set {
            // Skips the work when the flag already has the requested value. Without this check, a
            // second true would make AddComponent throw, and a second false would make
            // RemoveComponent throw.
            if (value != isPlayerData) {
                var index = PlayerComponentsLookup.PlayerData;
                if (value) {
                    // Prefers an instance left in the pool by an earlier removal. It uses the
                    // static shared instance only when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : playerDataComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerScoreListenerComponent playerScoreListener
    {
        get
        {
            return (PlayerScoreListenerComponent) GetComponent(PlayerComponentsLookup.PlayerScoreListener);
        }
    }

    public bool hasPlayerScoreListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PlayerScoreListener);
        }
    }

    /// <summary>
    /// Takes the list as given. A null list is stored without any check.
    /// </summary>
    public void AddPlayerScoreListener(System.Collections.Generic.List<IPlayerScoreListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerScoreListener;
        var component = CreateComponent<PlayerScoreListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerScoreListener(System.Collections.Generic.List<IPlayerScoreListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerScoreListener;
        var component = CreateComponent<PlayerScoreListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerScoreListener()
    {
        RemoveComponent(PlayerComponentsLookup.PlayerScoreListener);
    }

    /// <summary>
    /// The first call creates the list and the component. Later calls add to the existing list and
    /// replace the component around it.
    /// </summary>
    public void AddPlayerScoreListener(IPlayerScoreListener value)
    {
        var listeners = hasPlayerScoreListener
            ? playerScoreListener.value
            : new System.Collections.Generic.List<IPlayerScoreListener>();
        listeners.Add(value);
        ReplacePlayerScoreListener(listeners);
    }

    /// <summary>
    /// Throws through the getter if no PlayerScoreListener is attached. For example, removing the
    /// only listener empties the list, and with the default argument the whole component is
    /// removed.
    /// </summary>
    public void RemovePlayerScoreListener(IPlayerScoreListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = playerScoreListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerScoreListener();
        } else {
            ReplacePlayerScoreListener(listeners);
        }
    }

    public PlayerSelectedListenerComponent playerSelectedListener
    {
        get
        {
            return (PlayerSelectedListenerComponent) GetComponent(PlayerComponentsLookup.PlayerSelectedListener);
        }
    }

    public bool hasPlayerSelectedListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PlayerSelectedListener);
        }
    }

    public void AddPlayerSelectedListener(System.Collections.Generic.List<IPlayerSelectedListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerSelectedListener;
        var component = CreateComponent<PlayerSelectedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerSelectedListener(System.Collections.Generic.List<IPlayerSelectedListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerSelectedListener;
        var component = CreateComponent<PlayerSelectedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerSelectedListener()
    {
        RemoveComponent(PlayerComponentsLookup.PlayerSelectedListener);
    }

    /// <summary>
    /// Appends even if value is already in the list, so removing it later may leave one copy
    /// behind.
    /// </summary>
    public void AddPlayerSelectedListener(IPlayerSelectedListener value)
    {
        var listeners = hasPlayerSelectedListener
            ? playerSelectedListener.value
            : new System.Collections.Generic.List<IPlayerSelectedListener>();
        listeners.Add(value);
        ReplacePlayerSelectedListener(listeners);
    }

    /// <summary>
    /// Leaves the component with an empty list when removeComponentWhenEmpty is false. Callers
    /// checking hasPlayerSelectedListener then still see true.
    /// </summary>
    public void RemovePlayerSelectedListener(IPlayerSelectedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = playerSelectedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerSelectedListener();
        } else {
            ReplacePlayerSelectedListener(listeners);
        }
    }

    public PlayerSelectedRemovedListenerComponent playerSelectedRemovedListener
    {
        get
        {
            return (PlayerSelectedRemovedListenerComponent) GetComponent(PlayerComponentsLookup.PlayerSelectedRemovedListener);
        }
    }

    public bool hasPlayerSelectedRemovedListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PlayerSelectedRemovedListener);
        }
    }

    /// <summary>
    /// This listener list is kept under its own index, separate from the PlayerSelected listener
    /// list. Adding a listener to one does not add it to the other.
    /// </summary>
    public void AddPlayerSelectedRemovedListener(System.Collections.Generic.List<IPlayerSelectedRemovedListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerSelectedRemovedListener;
        var component = CreateComponent<PlayerSelectedRemovedListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerSelectedRemovedListener(System.Collections.Generic.List<IPlayerSelectedRemovedListener> newValue)
    {
        var index = PlayerComponentsLookup.PlayerSelectedRemovedListener;
        var component = CreateComponent<PlayerSelectedRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerSelectedRemovedListener()
    {
        RemoveComponent(PlayerComponentsLookup.PlayerSelectedRemovedListener);
    }

    /// <summary>
    /// Shares its list with any list previously passed to AddPlayerSelectedRemovedListener or
    /// ReplacePlayerSelectedRemovedListener, because it reuses whatever list is attached.
    /// </summary>
    public void AddPlayerSelectedRemovedListener(IPlayerSelectedRemovedListener value)
    {
        var listeners = hasPlayerSelectedRemovedListener
            ? playerSelectedRemovedListener.value
            : new System.Collections.Generic.List<IPlayerSelectedRemovedListener>();
        listeners.Add(value);
        ReplacePlayerSelectedRemovedListener(listeners);
    }

    /// <summary>
    /// Requires the component to be attached. The else branch also runs when items remain,
    /// replacing the component around the shortened list.
    /// </summary>
    public void RemovePlayerSelectedRemovedListener(IPlayerSelectedRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = playerSelectedRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerSelectedRemovedListener();
        } else {
            ReplacePlayerSelectedRemovedListener(listeners);
        }
    }

    public PredefinedTrayComponent predefinedTray
    {
        get
        {
            return (PredefinedTrayComponent) GetComponent(PlayerComponentsLookup.PredefinedTray);
        }
    }

    public bool hasPredefinedTray
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PredefinedTray);
        }
    }

    /// <summary>
    /// Stores the array reference as passed. There is no check for null or length.
    /// </summary>
    public void AddPredefinedTray(PieceBlock[] newPieces)
    {
        var index = PlayerComponentsLookup.PredefinedTray;
        var component = CreateComponent<PredefinedTrayComponent>(index);
        component.pieces = newPieces;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping in a new array replaces the component. Editing the old array's elements in place
    /// raises no event.
    /// </summary>
    public void ReplacePredefinedTray(PieceBlock[] newPieces)
    {
        var index = PlayerComponentsLookup.PredefinedTray;
        var component = CreateComponent<PredefinedTrayComponent>(index);
        component.pieces = newPieces;
        ReplaceComponent(index, component);
    }

    public void RemovePredefinedTray()
    {
        RemoveComponent(PlayerComponentsLookup.PredefinedTray);
    }

    public PurchaseThemeCommand purchaseThemeCommand
    {
        get
        {
            return (PurchaseThemeCommand) GetComponent(PlayerComponentsLookup.PurchaseThemeCommand);
        }
    }

    public bool hasPurchaseThemeCommand
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.PurchaseThemeCommand);
        }
    }

    /// <summary>
    /// Sets themeId on a pooled or new component and attaches it. Entitas throws if a
    /// PurchaseThemeCommand is already present.
    /// </summary>
    public void AddPurchaseThemeCommand(string newThemeId)
    {
        var index = PlayerComponentsLookup.PurchaseThemeCommand;
        var component = CreateComponent<PurchaseThemeCommand>(index);
        component.themeId = newThemeId;
        AddComponent(index, component);
    }

    public void ReplacePurchaseThemeCommand(string newThemeId)
    {
        var index = PlayerComponentsLookup.PurchaseThemeCommand;
        var component = CreateComponent<PurchaseThemeCommand>(index);
        component.themeId = newThemeId;
        ReplaceComponent(index, component);
    }

    public void RemovePurchaseThemeCommand()
    {
        RemoveComponent(PlayerComponentsLookup.PurchaseThemeCommand);
    }

    public SavedLevelComponent savedLevel
    {
        get
        {
            return (SavedLevelComponent) GetComponent(PlayerComponentsLookup.SavedLevel);
        }
    }

    public bool hasSavedLevel
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.SavedLevel);
        }
    }

    /// <summary>
    /// Stores newSessionData in sessionData as given, with no validation.
    /// </summary>
    public void AddSavedLevel(GameSessionData newSessionData)
    {
        var index = PlayerComponentsLookup.SavedLevel;
        var component = CreateComponent<SavedLevelComponent>(index);
        component.sessionData = newSessionData;
        AddComponent(index, component);
    }

    public void ReplaceSavedLevel(GameSessionData newSessionData)
    {
        var index = PlayerComponentsLookup.SavedLevel;
        var component = CreateComponent<SavedLevelComponent>(index);
        component.sessionData = newSessionData;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if no SavedLevel is attached, so check hasSavedLevel first when the state is
    /// unknown.
    /// </summary>
    public void RemoveSavedLevel()
    {
        RemoveComponent(PlayerComponentsLookup.SavedLevel);
    }

    /// <summary>
    /// Works like isPlayerData: it is a presence test plus a setter that does nothing when the
    /// value is unchanged.
    /// </summary>
    public bool isSaveLevelCommand
    {
        get { return HasComponent(PlayerComponentsLookup.SaveLevelCommand); }
        set {
            if (value != isSaveLevelCommand) {
                var index = PlayerComponentsLookup.SaveLevelCommand;
                if (value) {
                    // Uses a pooled instance first and the shared static one as a fallback, so no
                    // allocation happens on set.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : saveLevelCommandComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public ScoreComponent score
    {
        get
        {
            return (ScoreComponent) GetComponent(PlayerComponentsLookup.Score);
        }
    }

    public bool hasScore
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.Score);
        }
    }

    /// <summary>
    /// Stores a long with no range check. Negative values are kept as given.
    /// </summary>
    public void AddScore(long newValue)
    {
        var index = PlayerComponentsLookup.Score;
        var component = CreateComponent<ScoreComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always swaps in a new component, so even an unchanged score raises a replace event.
    /// </summary>
    public void ReplaceScore(long newValue)
    {
        var index = PlayerComponentsLookup.Score;
        var component = CreateComponent<ScoreComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScore()
    {
        RemoveComponent(PlayerComponentsLookup.Score);
    }

    public bool isSelected
    {
        get { return HasComponent(PlayerComponentsLookup.Selected); }
        // Setting true on an already selected entity, or false on an unselected one, does nothing.
        // This avoids an Entitas exception.
        set {
            if (value != isSelected) {
                var index = PlayerComponentsLookup.Selected;
                if (value) {
                    // Falls back to the shared selectedComponent when the pool is empty. Later
                    // removals put instances into the pool for reuse.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : selectedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public ThemeComponent theme
    {
        get
        {
            return (ThemeComponent) GetComponent(PlayerComponentsLookup.Theme);
        }
    }

    public bool hasTheme
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.Theme);
        }
    }

    /// <summary>
    /// Sets current and purchasedThemes together. Nothing here checks that current appears in
    /// purchasedThemes, and the list is kept by reference.
    /// </summary>
    public void AddTheme(string newCurrent, System.Collections.Generic.List<string> newPurchasedThemes)
    {
        var index = PlayerComponentsLookup.Theme;
        var component = CreateComponent<ThemeComponent>(index);
        component.current = newCurrent;
        component.purchasedThemes = newPurchasedThemes;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields must be passed again even when only current changes, because a new component
    /// replaces the whole old one.
    /// </summary>
    public void ReplaceTheme(string newCurrent, System.Collections.Generic.List<string> newPurchasedThemes)
    {
        var index = PlayerComponentsLookup.Theme;
        var component = CreateComponent<ThemeComponent>(index);
        component.current = newCurrent;
        component.purchasedThemes = newPurchasedThemes;
        ReplaceComponent(index, component);
    }

    public void RemoveTheme()
    {
        RemoveComponent(PlayerComponentsLookup.Theme);
    }

    public ThemeListenerComponent themeListener
    {
        get
        {
            return (ThemeListenerComponent) GetComponent(PlayerComponentsLookup.ThemeListener);
        }
    }

    public bool hasThemeListener
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.ThemeListener);
        }
    }

    /// <summary>
    /// Attaches the given list, which the single-listener helpers below then change in place.
    /// </summary>
    public void AddThemeListener(System.Collections.Generic.List<IThemeListener> newValue)
    {
        var index = PlayerComponentsLookup.ThemeListener;
        var component = CreateComponent<ThemeListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceThemeListener(System.Collections.Generic.List<IThemeListener> newValue)
    {
        var index = PlayerComponentsLookup.ThemeListener;
        var component = CreateComponent<ThemeListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveThemeListener()
    {
        RemoveComponent(PlayerComponentsLookup.ThemeListener);
    }

    /// <summary>
    /// Creates the list and component on first use. Later calls add to the same list and re-raise
    /// the replace event through ReplaceThemeListener.
    /// </summary>
    public void AddThemeListener(IThemeListener value)
    {
        var listeners = hasThemeListener
            ? themeListener.value
            : new System.Collections.Generic.List<IThemeListener>();
        listeners.Add(value);
        ReplaceThemeListener(listeners);
    }

    /// <summary>
    /// Throws through the getter when no ThemeListener is attached. Only the first equal listener
    /// is removed, and the component goes away only when the list empties and the flag is true.
    /// </summary>
    public void RemoveThemeListener(IThemeListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = themeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveThemeListener();
        } else {
            ReplaceThemeListener(listeners);
        }
    }

    public TileConfigComponent tileConfig
    {
        get
        {
            return (TileConfigComponent) GetComponent(PlayerComponentsLookup.TileConfig);
        }
    }

    public bool hasTileConfig
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.TileConfig);
        }
    }

    /// <summary>
    /// Takes the same parameter types as AddPieceConfig but stores the list in tiles. The two
    /// components sit at different indices, so one entity can hold both at once.
    /// </summary>
    public void AddTileConfig(System.Collections.Generic.List<PieceConfigBlock> newTiles, IntVector2 newSize)
    {
        var index = PlayerComponentsLookup.TileConfig;
        var component = CreateComponent<TileConfigComponent>(index);
        component.tiles = newTiles;
        component.size = newSize;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stores newTiles by reference. Editing that list later changes the component without raising
    /// an event.
    /// </summary>
    public void ReplaceTileConfig(System.Collections.Generic.List<PieceConfigBlock> newTiles, IntVector2 newSize)
    {
        var index = PlayerComponentsLookup.TileConfig;
        var component = CreateComponent<TileConfigComponent>(index);
        component.tiles = newTiles;
        component.size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemoveTileConfig()
    {
        RemoveComponent(PlayerComponentsLookup.TileConfig);
    }

    public TimeComponent time
    {
        get
        {
            return (TimeComponent) GetComponent(PlayerComponentsLookup.Time);
        }
    }

    public bool hasTime
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.Time);
        }
    }

    /// <summary>
    /// Time and Timer are separate components at different lookup indices, each holding a double.
    /// Setting one leaves the other unchanged.
    /// </summary>
    public void AddTime(double newValue)
    {
        var index = PlayerComponentsLookup.Time;
        var component = CreateComponent<TimeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always creates a new component. Calling this with the same value still counts as a
    /// replacement.
    /// </summary>
    public void ReplaceTime(double newValue)
    {
        var index = PlayerComponentsLookup.Time;
        var component = CreateComponent<TimeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTime()
    {
        RemoveComponent(PlayerComponentsLookup.Time);
    }

    public TimerComponent timer
    {
        get
        {
            return (TimerComponent) GetComponent(PlayerComponentsLookup.Timer);
        }
    }

    public bool hasTimer
    {
        get
        {
            return HasComponent(PlayerComponentsLookup.Timer);
        }
    }

    /// <summary>
    /// Stores newValue as given, with no check for negative values, NaN or infinity.
    /// </summary>
    public void AddTimer(double newValue)
    {
        var index = PlayerComponentsLookup.Timer;
        var component = CreateComponent<TimerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTimer(double newValue)
    {
        var index = PlayerComponentsLookup.Timer;
        var component = CreateComponent<TimerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if no Timer is attached. The removed instance returns to the pool for the
    /// next AddTimer or ReplaceTimer call.
    /// </summary>
    public void RemoveTimer()
    {
        RemoveComponent(PlayerComponentsLookup.Timer);
    }
}
