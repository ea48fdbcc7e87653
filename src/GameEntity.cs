/*
 * Typed accessors for game entity components, each keyed by an index from GameComponentsLookup.
 * Value components are built with CreateComponent, which reuses a pooled instance for that index
 * when one exists, then passed to AddComponent, which throws if the component is already present,
 * or to ReplaceComponent, which adds it or swaps it and raises a replace event. Listener
 * components keep a list that AddXListener extends in place before replacing. Flag components
 * carry no fields and go through SetFlag, which skips unchanged states.
 */
using System.Collections.Generic;

/// <summary>
/// Getters cast GetComponent, which throws when the component is absent, so read the matching hasX
/// first; types without a hasX need HasComponent with the lookup index. Add methods throw rather
/// than overwrite an existing component, while Replace methods work from either state.
/// </summary>
public sealed class GameEntity : Entitas.Entity, IIdEntity {

    public AngleComponent angle { get { return (AngleComponent)GetComponent(GameComponentsLookup.Angle); } }
    public bool hasAngle { get { return HasComponent(GameComponentsLookup.Angle); } }

    /// <summary>
    /// Works whether or not Angle is present: when absent it is a plain add, and when present the
    /// old component goes back to the pool and the entity raises its replace event.
    /// </summary>
    public void ReplaceAngle(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Angle;
        var component = CreateComponent<AngleComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public AngleListenerComponent angleListener { get { return (AngleListenerComponent)GetComponent(GameComponentsLookup.AngleListener); } }
    public bool hasAngleListener { get { return HasComponent(GameComponentsLookup.AngleListener); } }

    /// <summary>
    /// The list is stored by reference, not copied, so later edits to it show through the
    /// component.
    /// </summary>
    public void ReplaceAngleListener(List<IAngleListener> newValue) {
        var index = GameComponentsLookup.AngleListener;
        var component = CreateComponent<AngleListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Appends to the existing list when there is one, then replaces the component with a fresh
    /// instance holding that same list, so the change raises a replace event. No duplicate check is
    /// made: adding one listener twice puts it in the list twice.
    /// </summary>
    public void AddAngleListener(IAngleListener value) {
        var listeners = hasAngleListener
            ? angleListener.value
            : new List<IAngleListener>();
        listeners.Add(value);
        ReplaceAngleListener(listeners);
    }

    public AnimatingEntityComponent animatingEntity { get { return (AnimatingEntityComponent)GetComponent(GameComponentsLookup.AnimatingEntity); } }
    public bool hasAnimatingEntity { get { return HasComponent(GameComponentsLookup.AnimatingEntity); } }

    /// <summary>
    /// Throws if AnimatingEntity is already present; the list is kept by reference.
    /// </summary>
    public void AddAnimatingEntity(List<AnimationEntity> newAnimationEntities) {
        var index = GameComponentsLookup.AnimatingEntity;
        var component = CreateComponent<AnimatingEntityComponent>(index);
        component.animationEntities = newAnimationEntities;
        AddComponent(index, component);
    }

    /// <summary>
    /// RemoveComponent throws if the component is absent, so check hasAnimatingEntity first.
    /// </summary>
    public void RemoveAnimatingEntity() {
        RemoveComponent(GameComponentsLookup.AnimatingEntity);
    }

    public BePlacedComponent bePlaced { get { return (BePlacedComponent)GetComponent(GameComponentsLookup.BePlaced); } }

    /// <summary>
    /// Stores the array itself; with no replace or remove here, a second add on the same entity
    /// throws.
    /// </summary>
    public void AddBePlaced(GameEntity[,] newTiles) {
        var index = GameComponentsLookup.BePlaced;
        var component = CreateComponent<BePlacedComponent>(index);
        component.tiles = newTiles;
        AddComponent(index, component);
    }

    public BlockColorComponent blockColor { get { return (BlockColorComponent)GetComponent(GameComponentsLookup.BlockColor); } }

    /// <summary>
    /// Adding BlockColor puts the entity into the GameMatcher.BlockColor group, which feeds the
    /// BlockColor entity index; e.g. AddBlockColor(2) makes the entity appear in
    /// GetEntitiesWithBlockColor(2). There is no ReplaceBlockColor in this class, so the value
    /// cannot be swapped in place through it.
    /// </summary>
    public void AddBlockColor(int newIndex) {
        var index = GameComponentsLookup.BlockColor;
        var component = CreateComponent<BlockColorComponent>(index);
        component.index = newIndex;
        AddComponent(index, component);
    }

    /// <summary>
    /// One instance shared by all entities; SetFlag falls back to it when the pool for this index
    /// is empty.
    /// </summary>
    static readonly BlockComponent blockComponent = new BlockComponent();
    public bool isBlock {
        get { return HasComponent(GameComponentsLookup.Block); }
        // Setting the current state does nothing, so assigning true twice raises only one add
        // event.
        set { SetFlag(GameComponentsLookup.Block, value, blockComponent); }
    }

    static readonly BoardComponent boardComponent = new BoardComponent();
    /// <summary>
    /// Board flag; as a data-free component it is only ever added or removed, never replaced.
    /// </summary>
    public bool isBoard {
        get { return HasComponent(GameComponentsLookup.Board); }
        set { SetFlag(GameComponentsLookup.Board, value, boardComponent); }
    }

    static readonly BreakableComponent breakableComponent = new BreakableComponent();
    /// <summary>
    /// Breakable flag; reading it checks presence only.
    /// </summary>
    public bool isBreakable {
        get { return HasComponent(GameComponentsLookup.Breakable); }
        set { SetFlag(GameComponentsLookup.Breakable, value, breakableComponent); }
    }

    /// <summary>
    /// There is no hasCamera here; test with HasComponent(GameComponentsLookup.Camera) before
    /// reading.
    /// </summary>
    public CameraComponent camera { get { return (CameraComponent)GetComponent(GameComponentsLookup.Camera); } }

    /// <summary>
    /// Throws if Camera is already present; use ReplaceCamera to change the transform afterwards.
    /// </summary>
    public void AddCamera(UnityEngine.Transform newTransform) {
        var index = GameComponentsLookup.Camera;
        var component = CreateComponent<CameraComponent>(index);
        component.transform = newTransform;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds Camera when absent or swaps it when present; the Transform is held by reference.
    /// </summary>
    public void ReplaceCamera(UnityEngine.Transform newTransform) {
        var index = GameComponentsLookup.Camera;
        var component = CreateComponent<CameraComponent>(index);
        component.transform = newTransform;
        ReplaceComponent(index, component);
    }

    public CameraTargetComponent cameraTarget { get { return (CameraTargetComponent)GetComponent(GameComponentsLookup.CameraTarget); } }

    /// <summary>
    /// Throws when CameraTarget is absent.
    /// </summary>
    public void RemoveCameraTarget() {
        RemoveComponent(GameComponentsLookup.CameraTarget);
    }

    public ChangeScoreCommand changeScoreCommand { get { return (ChangeScoreCommand)GetComponent(GameComponentsLookup.ChangeScoreCommand); } }
    public bool hasChangeScoreCommand { get { return HasComponent(GameComponentsLookup.ChangeScoreCommand); } }

    /// <summary>
    /// No range check is made on value, so negative numbers are stored as given.
    /// </summary>
    public void AddChangeScoreCommand(int newValue) {
        var index = GameComponentsLookup.ChangeScoreCommand;
        var component = CreateComponent<ChangeScoreCommand>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    static readonly CheckBoardCommand checkBoardCommandComponent = new CheckBoardCommand();
    /// <summary>
    /// Setting true on an entity that already has CheckBoardCommand is a no-op, so only the first
    /// set raises an event.
    /// </summary>
    public bool isCheckBoardCommand {
        get { return HasComponent(GameComponentsLookup.CheckBoardCommand); }
        set { SetFlag(GameComponentsLookup.CheckBoardCommand, value, checkBoardCommandComponent); }
    }

    static readonly CollideComponent collideComponent = new CollideComponent();
    /// <summary>
    /// canCollide reads and writes the Collide flag; the getter only reports presence, since the
    /// flag holds no data.
    /// </summary>
    public bool canCollide {
        get { return HasComponent(GameComponentsLookup.Collide); }
        set { SetFlag(GameComponentsLookup.Collide, value, collideComponent); }
    }

    public CollideListenerComponent collideListener { get { return (CollideListenerComponent)GetComponent(GameComponentsLookup.CollideListener); } }
    public bool hasCollideListener { get { return HasComponent(GameComponentsLookup.CollideListener); } }

    public void ReplaceCollideListener(List<ICollideListener> newValue) {
        var index = GameComponentsLookup.CollideListener;
        var component = CreateComponent<CollideListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Same in-place list pattern as AddAngleListener: the first call creates the list, and later
    /// calls append to it.
    /// </summary>
    public void AddCollideListener(ICollideListener value) {
        var listeners = hasCollideListener
            ? collideListener.value
            : new List<ICollideListener>();
        listeners.Add(value);
        ReplaceCollideListener(listeners);
    }

    public CollideRemovedListenerComponent collideRemovedListener { get { return (CollideRemovedListenerComponent)GetComponent(GameComponentsLookup.CollideRemovedListener); } }
    public bool hasCollideRemovedListener { get { return HasComponent(GameComponentsLookup.CollideRemovedListener); } }

    public void ReplaceCollideRemovedListener(List<ICollideRemovedListener> newValue) {
        var index = GameComponentsLookup.CollideRemovedListener;
        var component = CreateComponent<CollideRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Same as AddCollideListener but for CollideRemovedListener, whose list is a separate
    /// component on the entity.
    /// </summary>
    public void AddCollideRemovedListener(ICollideRemovedListener value) {
        var listeners = hasCollideRemovedListener
            ? collideRemovedListener.value
            : new List<ICollideRemovedListener>();
        listeners.Add(value);
        ReplaceCollideRemovedListener(listeners);
    }

    public ControlPlacePieceCommand controlPlacePieceCommand { get { return (ControlPlacePieceCommand)GetComponent(GameComponentsLookup.ControlPlacePieceCommand); } }

    /// <summary>
    /// Holds a reference to another GameEntity; the target is not checked for null or for
    /// membership in this context.
    /// </summary>
    public void AddControlPlacePieceCommand(GameEntity newValue) {
        var index = GameComponentsLookup.ControlPlacePieceCommand;
        var component = CreateComponent<ControlPlacePieceCommand>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the command if absent, otherwise replaces it and raises a replace event carrying the
    /// new target.
    /// </summary>
    public void ReplaceControlPlacePieceCommand(GameEntity newValue) {
        var index = GameComponentsLookup.ControlPlacePieceCommand;
        var component = CreateComponent<ControlPlacePieceCommand>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    static readonly CreateNewPiecesCommand createNewPiecesCommandComponent = new CreateNewPiecesCommand();
    /// <summary>
    /// A data-free command marker: setting true adds it and setting false removes it.
    /// </summary>
    public bool isCreateNewPiecesCommand {
        get { return HasComponent(GameComponentsLookup.CreateNewPiecesCommand); }
        set { SetFlag(GameComponentsLookup.CreateNewPiecesCommand, value, createNewPiecesCommandComponent); }
    }

    public DamageBlocksCommand damageBlocksCommand { get { return (DamageBlocksCommand)GetComponent(GameComponentsLookup.DamageBlocksCommand); } }

    /// <summary>
    /// Throws if DamageBlocksCommand already exists; the list is held by reference, so later
    /// changes to it appear in the command.
    /// </summary>
    public void AddDamageBlocksCommand(List<GameEntity> newList) {
        var index = GameComponentsLookup.DamageBlocksCommand;
        var component = CreateComponent<DamageBlocksCommand>(index);
        component.list = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the command with newList, so it can point at a new set of entities without
    /// being removed first.
    /// </summary>
    public void ReplaceDamageBlocksCommand(List<GameEntity> newList) {
        var index = GameComponentsLookup.DamageBlocksCommand;
        var component = CreateComponent<DamageBlocksCommand>(index);
        component.list = newList;
        ReplaceComponent(index, component);
    }

    public DamagedPositionComponent damagedPosition { get { return (DamagedPositionComponent)GetComponent(GameComponentsLookup.DamagedPosition); } }
    public bool hasDamagedPosition { get { return HasComponent(GameComponentsLookup.DamagedPosition); } }

    /// <summary>
    /// Throws if DamagedPosition is present; remove it before adding another position.
    /// </summary>
    public void AddDamagedPosition(IntVector2 newValue) {
        var index = GameComponentsLookup.DamagedPosition;
        var component = CreateComponent<DamagedPositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Throws when no DamagedPosition is present.
    /// </summary>
    public void RemoveDamagedPosition() {
        RemoveComponent(GameComponentsLookup.DamagedPosition);
    }

    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();
    /// <summary>
    /// Destroyed is a flag; setting false removes the component and puts the instance into the pool
    /// for this index.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(GameComponentsLookup.Destroyed); }
        set { SetFlag(GameComponentsLookup.Destroyed, value, destroyedComponent); }
    }

    public DestroyedListenerComponent destroyedListener { get { return (DestroyedListenerComponent)GetComponent(GameComponentsLookup.DestroyedListener); } }
    public bool hasDestroyedListener { get { return HasComponent(GameComponentsLookup.DestroyedListener); } }

    public void ReplaceDestroyedListener(List<IDestroyedListener> newValue) {
        var index = GameComponentsLookup.DestroyedListener;
        var component = CreateComponent<DestroyedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Appends to the existing DestroyedListener list or starts a new one, then replaces the
    /// component so a replace event fires.
    /// </summary>
    public void AddDestroyedListener(IDestroyedListener value) {
        var listeners = hasDestroyedListener
            ? destroyedListener.value
            : new List<IDestroyedListener>();
        listeners.Add(value);
        ReplaceDestroyedListener(listeners);
    }

    static readonly DragComponent dragComponent = new DragComponent();
    /// <summary>
    /// canDrag maps onto the Drag flag; like the other flags it is skipped when already in the
    /// requested state.
    /// </summary>
    public bool canDrag {
        get { return HasComponent(GameComponentsLookup.Drag); }
        set { SetFlag(GameComponentsLookup.Drag, value, dragComponent); }
    }

    static readonly ExecuteComponent executeComponent = new ExecuteComponent();
    /// <summary>
    /// Execute flag; assigning the same value twice in a row raises only the first change.
    /// </summary>
    public bool isExecute {
        get { return HasComponent(GameComponentsLookup.Execute); }
        set { SetFlag(GameComponentsLookup.Execute, value, executeComponent); }
    }

    public ExecuteTimerComponent executeTimer { get { return (ExecuteTimerComponent)GetComponent(GameComponentsLookup.ExecuteTimer); } }

    /// <summary>
    /// Throws if ExecuteTimer is present; use ReplaceExecuteTimer to update the float value.
    /// </summary>
    public void AddExecuteTimer(float newValue) {
        var index = GameComponentsLookup.ExecuteTimer;
        var component = CreateComponent<ExecuteTimerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the timer when absent, otherwise swaps it; e.g. ReplaceExecuteTimer(executeTimer.value
    /// - dt) with value 1.5 and dt 0.1 stores 1.4.
    /// </summary>
    public void ReplaceExecuteTimer(float newValue) {
        var index = GameComponentsLookup.ExecuteTimer;
        var component = CreateComponent<ExecuteTimerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no ExecuteTimer is present; with no hasExecuteTimer here, test with
    /// HasComponent(GameComponentsLookup.ExecuteTimer).
    /// </summary>
    public void RemoveExecuteTimer() {
        RemoveComponent(GameComponentsLookup.ExecuteTimer);
    }

    public GameScoreListenerComponent gameScoreListener { get { return (GameScoreListenerComponent)GetComponent(GameComponentsLookup.GameScoreListener); } }
    public bool hasGameScoreListener { get { return HasComponent(GameComponentsLookup.GameScoreListener); } }

    public void ReplaceGameScoreListener(List<IGameScoreListener> newValue) {
        var index = GameComponentsLookup.GameScoreListener;
        var component = CreateComponent<GameScoreListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Starts a new GameScoreListener list on the first call and extends the same list afterwards.
    /// </summary>
    public void AddGameScoreListener(IGameScoreListener value) {
        var listeners = hasGameScoreListener
            ? gameScoreListener.value
            : new List<IGameScoreListener>();
        listeners.Add(value);
        ReplaceGameScoreListener(listeners);
    }

    public GameSelectedListenerComponent gameSelectedListener { get { return (GameSelectedListenerComponent)GetComponent(GameComponentsLookup.GameSelectedListener); } }
    public bool hasGameSelectedListener { get { return HasComponent(GameComponentsLookup.GameSelectedListener); } }

    public void ReplaceGameSelectedListener(List<IGameSelectedListener> newValue) {
        var index = GameComponentsLookup.GameSelectedListener;
        var component = CreateComponent<GameSelectedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// GameSelectedListener and GameSelectedRemovedListener are separate components with separate
    /// lists; adding to one leaves the other unchanged.
    /// </summary>
    public void AddGameSelectedListener(IGameSelectedListener value) {
        var listeners = hasGameSelectedListener
            ? gameSelectedListener.value
            : new List<IGameSelectedListener>();
        listeners.Add(value);
        ReplaceGameSelectedListener(listeners);
    }

    public GameSelectedRemovedListenerComponent gameSelectedRemovedListener { get { return (GameSelectedRemovedListenerComponent)GetComponent(GameComponentsLookup.GameSelectedRemovedListener); } }
    public bool hasGameSelectedRemovedListener { get { return HasComponent(GameComponentsLookup.GameSelectedRemovedListener); } }

    public void ReplaceGameSelectedRemovedListener(List<IGameSelectedRemovedListener> newValue) {
        var index = GameComponentsLookup.GameSelectedRemovedListener;
        var component = CreateComponent<GameSelectedRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Appends to the GameSelectedRemovedListener list, creating it on first use, then replaces the
    /// component with that list.
    /// </summary>
    public void AddGameSelectedRemovedListener(IGameSelectedRemovedListener value) {
        var listeners = hasGameSelectedRemovedListener
            ? gameSelectedRemovedListener.value
            : new List<IGameSelectedRemovedListener>();
        listeners.Add(value);
        ReplaceGameSelectedRemovedListener(listeners);
    }

    public GameSessionComponent gameSession { get { return (GameSessionComponent)GetComponent(GameComponentsLookup.GameSession); } }

    /// <summary>
    /// Throws if GameSession is present; newData is stored by reference.
    /// </summary>
    public void AddGameSession(GameSessionData newData) {
        var index = GameComponentsLookup.GameSession;
        var component = CreateComponent<GameSessionComponent>(index);
        component.data = newData;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the session data, raising a replace event when a session was already present.
    /// </summary>
    public void ReplaceGameSession(GameSessionData newData) {
        var index = GameComponentsLookup.GameSession;
        var component = CreateComponent<GameSessionComponent>(index);
        component.data = newData;
        ReplaceComponent(index, component);
    }

    public GridComponent grid { get { return (GridComponent)GetComponent(GameComponentsLookup.Grid); } }

    /// <summary>
    /// Stores the 2D array by reference; with no replace here, a second AddGrid on the same entity
    /// throws.
    /// </summary>
    public void AddGrid(GameEntity[,] newArray) {
        var index = GameComponentsLookup.Grid;
        var component = CreateComponent<GridComponent>(index);
        component.array = newArray;
        AddComponent(index, component);
    }

    public GridPositionComponent gridPosition { get { return (GridPositionComponent)GetComponent(GameComponentsLookup.GridPosition); } }
    public bool hasGridPosition { get { return HasComponent(GameComponentsLookup.GridPosition); } }

    /// <summary>
    /// Throws if GridPosition is present; moving an entity goes through ReplaceGridPosition.
    /// </summary>
    public void AddGridPosition(IntVector2 newValue) {
        var index = GameComponentsLookup.GridPosition;
        var component = CreateComponent<GridPositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the position; the IntVector2 is assigned straight into the component.
    /// </summary>
    public void ReplaceGridPosition(IntVector2 newValue) {
        var index = GameComponentsLookup.GridPosition;
        var component = CreateComponent<GridPositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public GridSizeComponent gridSize { get { return (GridSizeComponent)GetComponent(GameComponentsLookup.GridSize); } }

    /// <summary>
    /// Throws if GridSize is present; there is no replace here.
    /// </summary>
    public void AddGridSize(IntVector2 newValue) {
        var index = GameComponentsLookup.GridSize;
        var component = CreateComponent<GridSizeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public HealthComponent health { get { return (HealthComponent)GetComponent(GameComponentsLookup.Health); } }
    public bool hasHealth { get { return HasComponent(GameComponentsLookup.Health); } }

    /// <summary>
    /// Throws if Health is present; the int is stored with no range check, so zero or negative
    /// values are kept.
    /// </summary>
    public void AddHealth(int newValue) {
        var index = GameComponentsLookup.Health;
        var component = CreateComponent<HealthComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Health; e.g. with health.value 3, ReplaceHealth(health.value - 1) leaves 2 and
    /// raises a replace event.
    /// </summary>
    public void ReplaceHealth(int newValue) {
        var index = GameComponentsLookup.Health;
        var component = CreateComponent<HealthComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public IdComponent id { get { return (IdComponent)GetComponent(GameComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(GameComponentsLookup.Id); } }

    /// <summary>
    /// Throws if Id is present; the string is stored as given, null included.
    /// </summary>
    public void AddId(string newValue) {
        var index = GameComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the Id string, or swaps it if one is present.
    /// </summary>
    public void ReplaceId(string newValue) {
        var index = GameComponentsLookup.Id;
        var component = CreateComponent<IdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no Id is present; check hasId first.
    /// </summary>
    public void RemoveId() {
        RemoveComponent(GameComponentsLookup.Id);
    }

    public LoadLevelCommand loadLevelCommand { get { return (LoadLevelCommand)GetComponent(GameComponentsLookup.LoadLevelCommand); } }

    /// <summary>
    /// Throws if LoadLevelCommand is present; use ReplaceLoadLevelCommand to change levelId.
    /// </summary>
    public void AddLoadLevelCommand(string newLevelId) {
        var index = GameComponentsLookup.LoadLevelCommand;
        var component = CreateComponent<LoadLevelCommand>(index);
        component.levelId = newLevelId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the command if absent, otherwise swaps in a component with the new levelId.
    /// </summary>
    public void ReplaceLoadLevelCommand(string newLevelId) {
        var index = GameComponentsLookup.LoadLevelCommand;
        var component = CreateComponent<LoadLevelCommand>(index);
        component.levelId = newLevelId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Only presence is exposed for Mecanim; the key string is set through AddMecanim or
    /// ReplaceMecanim.
    /// </summary>
    public bool hasMecanim { get { return HasComponent(GameComponentsLookup.Mecanim); } }

    /// <summary>
    /// Throws if Mecanim is present; the string goes into the component's key field.
    /// </summary>
    public void AddMecanim(string newKey) {
        var index = GameComponentsLookup.Mecanim;
        var component = CreateComponent<MecanimComponent>(index);
        component.key = newKey;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Mecanim with the new key string.
    /// </summary>
    public void ReplaceMecanim(string newKey) {
        var index = GameComponentsLookup.Mecanim;
        var component = CreateComponent<MecanimComponent>(index);
        component.key = newKey;
        ReplaceComponent(index, component);
    }

    public OrthographicComponent orthographic { get { return (OrthographicComponent)GetComponent(GameComponentsLookup.Orthographic); } }

    /// <summary>
    /// All three fields are set before the add, so the add event sees size, zoom and multiplier
    /// already filled in.
    /// </summary>
    public void AddOrthographic(float newSize, float newZoom, float newMultiplier) {
        var index = GameComponentsLookup.Orthographic;
        var component = CreateComponent<OrthographicComponent>(index);
        component.size = newSize;
        component.zoom = newZoom;
        component.multiplier = newMultiplier;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Orthographic; all three values must be passed, so changing only zoom means
    /// passing the current size and multiplier back in.
    /// </summary>
    public void ReplaceOrthographic(float newSize, float newZoom, float newMultiplier) {
        var index = GameComponentsLookup.Orthographic;
        var component = CreateComponent<OrthographicComponent>(index);
        component.size = newSize;
        component.zoom = newZoom;
        component.multiplier = newMultiplier;
        ReplaceComponent(index, component);
    }

    public ParentGridComponent parentGrid { get { return (ParentGridComponent)GetComponent(GameComponentsLookup.ParentGrid); } }
    public bool hasParentGrid { get { return HasComponent(GameComponentsLookup.ParentGrid); } }

    /// <summary>
    /// Throws if ParentGrid is present; stores a reference to the parent GameEntity with no null
    /// check.
    /// </summary>
    public void AddParentGrid(GameEntity newValue) {
        var index = GameComponentsLookup.ParentGrid;
        var component = CreateComponent<ParentGridComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the parent reference, raising a replace event when one was present.
    /// </summary>
    public void ReplaceParentGrid(GameEntity newValue) {
        var index = GameComponentsLookup.ParentGrid;
        var component = CreateComponent<ParentGridComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public ParentGridListenerComponent parentGridListener { get { return (ParentGridListenerComponent)GetComponent(GameComponentsLookup.ParentGridListener); } }
    public bool hasParentGridListener { get { return HasComponent(GameComponentsLookup.ParentGridListener); } }

    public void ReplaceParentGridListener(List<IParentGridListener> newValue) {
        var index = GameComponentsLookup.ParentGridListener;
        var component = CreateComponent<ParentGridListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The ParentGridListener list is created on the first call and extended in place after that,
    /// then set again through ReplaceParentGridListener.
    /// </summary>
    public void AddParentGridListener(IParentGridListener value) {
        var listeners = hasParentGridListener
            ? parentGridListener.value
            : new List<IParentGridListener>();
        listeners.Add(value);
        ReplaceParentGridListener(listeners);
    }

    public ParentGridRemovedListenerComponent parentGridRemovedListener { get { return (ParentGridRemovedListenerComponent)GetComponent(GameComponentsLookup.ParentGridRemovedListener); } }
    public bool hasParentGridRemovedListener { get { return HasComponent(GameComponentsLookup.ParentGridRemovedListener); } }

    public void ReplaceParentGridRemovedListener(List<IParentGridRemovedListener> newValue) {
        var index = GameComponentsLookup.ParentGridRemovedListener;
        var component = CreateComponent<ParentGridRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Same pattern for the ParentGridRemovedListener list, which is kept apart from
    /// ParentGridListener.
    /// </summary>
    public void AddParentGridRemovedListener(IParentGridRemovedListener value) {
        var listeners = hasParentGridRemovedListener
            ? parentGridRemovedListener.value
            : new List<IParentGridRemovedListener>();
        listeners.Add(value);
        ReplaceParentGridRemovedListener(listeners);
    }

    public PieceComponent piece { get { return (PieceComponent)GetComponent(GameComponentsLookup.Piece); } }

    /// <summary>
    /// Throws if Piece is present; pieceId is stored as given.
    /// </summary>
    public void AddPiece(string newPieceId) {
        var index = GameComponentsLookup.Piece;
        var component = CreateComponent<PieceComponent>(index);
        component.pieceId = newPieceId;
        AddComponent(index, component);
    }

    public PieceRotationComponent pieceRotation { get { return (PieceRotationComponent)GetComponent(GameComponentsLookup.PieceRotation); } }

    /// <summary>
    /// Throws if PieceRotation is present; the int is not checked against any range.
    /// </summary>
    public void AddPieceRotation(int newValue) {
        var index = GameComponentsLookup.PieceRotation;
        var component = CreateComponent<PieceRotationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    static readonly PieceTrayComponent pieceTrayComponent = new PieceTrayComponent();
    /// <summary>
    /// PieceTray flag; SetFlag prefers a pooled instance for this index over the shared static one.
    /// </summary>
    public bool isPieceTray {
        get { return HasComponent(GameComponentsLookup.PieceTray); }
        set { SetFlag(GameComponentsLookup.PieceTray, value, pieceTrayComponent); }
    }

    public PlaceBlocksCommand placeBlocksCommand { get { return (PlaceBlocksCommand)GetComponent(GameComponentsLookup.PlaceBlocksCommand); } }

    /// <summary>
    /// Throws if PlaceBlocksCommand is present; the list is kept by reference.
    /// </summary>
    public void AddPlaceBlocksCommand(List<GameEntity> newList) {
        var index = GameComponentsLookup.PlaceBlocksCommand;
        var component = CreateComponent<PlaceBlocksCommand>(index);
        component.list = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the command with newList, raising a replace event when one existed.
    /// </summary>
    public void ReplacePlaceBlocksCommand(List<GameEntity> newList) {
        var index = GameComponentsLookup.PlaceBlocksCommand;
        var component = CreateComponent<PlaceBlocksCommand>(index);
        component.list = newList;
        ReplaceComponent(index, component);
    }

    public PlacePieceCommand placePieceCommand { get { return (PlacePieceCommand)GetComponent(GameComponentsLookup.PlacePieceCommand); } }

    /// <summary>
    /// Throws if PlacePieceCommand is present; newValue is a reference to another GameEntity.
    /// </summary>
    public void AddPlacePieceCommand(GameEntity newValue) {
        var index = GameComponentsLookup.PlacePieceCommand;
        var component = CreateComponent<PlacePieceCommand>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the command or swaps its target entity.
    /// </summary>
    public void ReplacePlacePieceCommand(GameEntity newValue) {
        var index = GameComponentsLookup.PlacePieceCommand;
        var component = CreateComponent<PlacePieceCommand>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Throws if Position is present; use ReplacePosition to move the entity afterwards.
    /// </summary>
    public void AddPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Position; Vector3 is a struct, so the component gets its own copy of newValue.
    /// </summary>
    public void ReplacePosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public PositionListenerComponent positionListener { get { return (PositionListenerComponent)GetComponent(GameComponentsLookup.PositionListener); } }
    public bool hasPositionListener { get { return HasComponent(GameComponentsLookup.PositionListener); } }

    public void ReplacePositionListener(List<IPositionListener> newValue) {
        var index = GameComponentsLookup.PositionListener;
        var component = CreateComponent<PositionListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Extends the PositionListener list in place, or creates it on the first call, then replaces
    /// the component with it.
    /// </summary>
    public void AddPositionListener(IPositionListener value) {
        var listeners = hasPositionListener
            ? positionListener.value
            : new List<IPositionListener>();
        listeners.Add(value);
        ReplacePositionListener(listeners);
    }

    public PredefinedTrayComponent predefinedTray { get { return (PredefinedTrayComponent)GetComponent(GameComponentsLookup.PredefinedTray); } }
    public bool hasPredefinedTray { get { return HasComponent(GameComponentsLookup.PredefinedTray); } }

    /// <summary>
    /// Throws if PredefinedTray is present; the PieceBlock array is kept by reference.
    /// </summary>
    public void AddPredefinedTray(PieceBlock[] newPieces) {
        var index = GameComponentsLookup.PredefinedTray;
        var component = CreateComponent<PredefinedTrayComponent>(index);
        component.pieces = newPieces;
        AddComponent(index, component);
    }

    /// <summary>
    /// Throws when PredefinedTray is absent; check hasPredefinedTray first.
    /// </summary>
    public void RemovePredefinedTray() {
        RemoveComponent(GameComponentsLookup.PredefinedTray);
    }

    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(GameComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(GameComponentsLookup.Prefab); } }

    /// <summary>
    /// Throws if Prefab is present; the name string is stored as given.
    /// </summary>
    public void AddPrefab(string newName) {
        var index = GameComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.name = newName;
        AddComponent(index, component);
    }

    public RemoveBlockCommand removeBlockCommand { get { return (RemoveBlockCommand)GetComponent(GameComponentsLookup.RemoveBlockCommand); } }

    /// <summary>
    /// Throws if RemoveBlockCommand is present; holds a reference to another GameEntity.
    /// </summary>
    public void AddRemoveBlockCommand(GameEntity newEntity) {
        var index = GameComponentsLookup.RemoveBlockCommand;
        var component = CreateComponent<RemoveBlockCommand>(index);
        component.entity = newEntity;
        AddComponent(index, component);
    }

    public RemoveBlocksByColorCommand removeBlocksByColorCommand { get { return (RemoveBlocksByColorCommand)GetComponent(GameComponentsLookup.RemoveBlocksByColorCommand); } }

    /// <summary>
    /// Throws if RemoveBlocksByColorCommand is present; colorIndex is an int with no range check.
    /// </summary>
    public void AddRemoveBlocksByColorCommand(int newColorIndex) {
        var index = GameComponentsLookup.RemoveBlocksByColorCommand;
        var component = CreateComponent<RemoveBlocksByColorCommand>(index);
        component.colorIndex = newColorIndex;
        AddComponent(index, component);
    }

    static readonly RemovedFromGridComponent removedFromGridComponent = new RemovedFromGridComponent();
    /// <summary>
    /// RemovedFromGrid flag; assigning its current state leaves the entity unchanged.
    /// </summary>
    public bool isRemovedFromGrid {
        get { return HasComponent(GameComponentsLookup.RemovedFromGrid); }
        set { SetFlag(GameComponentsLookup.RemovedFromGrid, value, removedFromGridComponent); }
    }

    public RemovedFromGridListenerComponent removedFromGridListener { get { return (RemovedFromGridListenerComponent)GetComponent(GameComponentsLookup.RemovedFromGridListener); } }
    public bool hasRemovedFromGridListener { get { return HasComponent(GameComponentsLookup.RemovedFromGridListener); } }

    public void ReplaceRemovedFromGridListener(List<IRemovedFromGridListener> newValue) {
        var index = GameComponentsLookup.RemovedFromGridListener;
        var component = CreateComponent<RemovedFromGridListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Adds to the RemovedFromGridListener list, creating it on the first call, then replaces the
    /// component.
    /// </summary>
    public void AddRemovedFromGridListener(IRemovedFromGridListener value) {
        var listeners = hasRemovedFromGridListener
            ? removedFromGridListener.value
            : new List<IRemovedFromGridListener>();
        listeners.Add(value);
        ReplaceRemovedFromGridListener(listeners);
    }

    public ScaleComponent scale { get { return (ScaleComponent)GetComponent(GameComponentsLookup.Scale); } }
    public bool hasScale { get { return HasComponent(GameComponentsLookup.Scale); } }

    /// <summary>
    /// Throws if Scale is present; use ReplaceScale for later changes.
    /// </summary>
    public void AddScale(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Scale with a copy of the given Vector3.
    /// </summary>
    public void ReplaceScale(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public ScaleListenerComponent scaleListener { get { return (ScaleListenerComponent)GetComponent(GameComponentsLookup.ScaleListener); } }
    public bool hasScaleListener { get { return HasComponent(GameComponentsLookup.ScaleListener); } }

    public void ReplaceScaleListener(List<IScaleListener> newValue) {
        var index = GameComponentsLookup.ScaleListener;
        var component = CreateComponent<ScaleListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Extends the ScaleListener list in place or starts it, then replaces the component so a
    /// replace event fires.
    /// </summary>
    public void AddScaleListener(IScaleListener value) {
        var listeners = hasScaleListener
            ? scaleListener.value
            : new List<IScaleListener>();
        listeners.Add(value);
        ReplaceScaleListener(listeners);
    }

    static readonly ScorableComponent scorableComponent = new ScorableComponent();
    /// <summary>
    /// Scorable flag; only presence matters, since the component holds no data.
    /// </summary>
    public bool isScorable {
        get { return HasComponent(GameComponentsLookup.Scorable); }
        set { SetFlag(GameComponentsLookup.Scorable, value, scorableComponent); }
    }

    public ScoreComponent score { get { return (ScoreComponent)GetComponent(GameComponentsLookup.Score); } }
    public bool hasScore { get { return HasComponent(GameComponentsLookup.Score); } }

    /// <summary>
    /// Throws if Score is present; the value is a long, so totals beyond the int range fit.
    /// </summary>
    public void AddScore(long newValue) {
        var index = GameComponentsLookup.Score;
        var component = CreateComponent<ScoreComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps Score; e.g. with score.value 100, ReplaceScore(score.value + 25) stores 125.
    /// </summary>
    public void ReplaceScore(long newValue) {
        var index = GameComponentsLookup.Score;
        var component = CreateComponent<ScoreComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    static readonly SelectedComponent selectedComponent = new SelectedComponent();
    /// <summary>
    /// Selected flag; setting false when the entity is already unselected does nothing.
    /// </summary>
    public bool isSelected {
        get { return HasComponent(GameComponentsLookup.Selected); }
        set { SetFlag(GameComponentsLookup.Selected, value, selectedComponent); }
    }

    static readonly TileComponent tileComponent = new TileComponent();
    /// <summary>
    /// Tile flag, handled by SetFlag like the other data-free components.
    /// </summary>
    public bool isTile {
        get { return HasComponent(GameComponentsLookup.Tile); }
        set { SetFlag(GameComponentsLookup.Tile, value, tileComponent); }
    }

    static readonly TutorialEnabledComponent tutorialEnabledComponent = new TutorialEnabledComponent();
    /// <summary>
    /// TutorialEnabled flag: true adds the marker and false removes it.
    /// </summary>
    public bool isTutorialEnabled {
        get { return HasComponent(GameComponentsLookup.TutorialEnabled); }
        set { SetFlag(GameComponentsLookup.TutorialEnabled, value, tutorialEnabledComponent); }
    }

    public VideoTutorialComponent videoTutorial { get { return (VideoTutorialComponent)GetComponent(GameComponentsLookup.VideoTutorial); } }

    /// <summary>
    /// Throws if VideoTutorial is present; the string is stored as given.
    /// </summary>
    public void AddVideoTutorial(string newValue) {
        var index = GameComponentsLookup.VideoTutorial;
        var component = CreateComponent<VideoTutorialComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the VideoTutorial string, or swaps it if one is present.
    /// </summary>
    public void ReplaceVideoTutorial(string newValue) {
        var index = GameComponentsLookup.VideoTutorial;
        var component = CreateComponent<VideoTutorialComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// Throws if View is present; holds the ViewController by reference.
    /// </summary>
    public void AddView(ViewController newController) {
        var index = GameComponentsLookup.View;
        var component = CreateComponent<ViewComponent>(index);
        component.controller = newController;
        AddComponent(index, component);
    }

    public ViewParentComponent viewParent { get { return (ViewParentComponent)GetComponent(GameComponentsLookup.ViewParent); } }
    public bool hasViewParent { get { return HasComponent(GameComponentsLookup.ViewParent); } }

    /// <summary>
    /// Throws if ViewParent is present; stores the GameObject reference as given.
    /// </summary>
    public void AddViewParent(UnityEngine.GameObject newValue) {
        var index = GameComponentsLookup.ViewParent;
        var component = CreateComponent<ViewParentComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public ViewParentListenerComponent viewParentListener { get { return (ViewParentListenerComponent)GetComponent(GameComponentsLookup.ViewParentListener); } }
    public bool hasViewParentListener { get { return HasComponent(GameComponentsLookup.ViewParentListener); } }

    public void ReplaceViewParentListener(List<IViewParentListener> newValue) {
        var index = GameComponentsLookup.ViewParentListener;
        var component = CreateComponent<ViewParentListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Starts or extends the ViewParentListener list, then replaces the component with it.
    /// </summary>
    public void AddViewParentListener(IViewParentListener value) {
        var listeners = hasViewParentListener
            ? viewParentListener.value
            : new List<IViewParentListener>();
        listeners.Add(value);
        ReplaceViewParentListener(listeners);
    }

    public ViewParentRemovedListenerComponent viewParentRemovedListener { get { return (ViewParentRemovedListenerComponent)GetComponent(GameComponentsLookup.ViewParentRemovedListener); } }
    public bool hasViewParentRemovedListener { get { return HasComponent(GameComponentsLookup.ViewParentRemovedListener); } }

    public void ReplaceViewParentRemovedListener(List<IViewParentRemovedListener> newValue) {
        var index = GameComponentsLookup.ViewParentRemovedListener;
        var component = CreateComponent<ViewParentRemovedListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Same for ViewParentRemovedListener, whose list is separate from ViewParentListener.
    /// </summary>
    public void AddViewParentRemovedListener(IViewParentRemovedListener value) {
        var listeners = hasViewParentRemovedListener
            ? viewParentRemovedListener.value
            : new List<IViewParentRemovedListener>();
        listeners.Add(value);
        ReplaceViewParentRemovedListener(listeners);
    }

    /// <summary>
    /// Turns a bool into an add or remove of a data-free component and backs every flag property in
    /// this class; e.g. isBlock = true on an entity without Block adds it, a second true returns at
    /// once, and false then removes it.
    /// </summary>
    void SetFlag(int index, bool value, Entitas.IComponent flagComponent) {
        // Nothing changes when the requested state already holds, so no event fires and
        // RemoveComponent is never called for an absent component.
        if (value == HasComponent(index)) {
            return;
        }
        if (value) {
            var componentPool = GetComponentPool(index);
            // Reuses an instance from this index's pool when there is one, otherwise the shared
            // static instance passed in.
            AddComponent(index, componentPool.Count > 0 ? componentPool.Pop() : flagComponent);
        } else {
            // Removal puts the instance into the pool for this index, where the next true set can
            // pop it.
            RemoveComponent(index);
        }
    }
}
