/// <summary>
/// Builds the Game context with 78 component slots, creation indices starting at 0 and SafeAERC
/// reference counting, then exposes unique components, each looked up through a group's single
/// entity. GetSingleEntity yields null when no entity matches, so the flag getters and has
/// properties read false then. Flag setters create a new entity to set a flag, and to clear it they
/// destroy the whole entity that carries it. Set throws an EntitasException when one already
/// exists. Replace falls back to Set when none exists. Remove destroys the holding entity. Value
/// getters such as camera dereference that entity, so callers check has first.
/// </summary>
public sealed class GameContext : Entitas.Context<GameEntity> {

    public GameContext()
        : base(
            GameComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Game",
                GameComponentsLookup.componentNames,
                GameComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    public GameEntity boardEntity { get { return GetGroup(GameMatcher.Board).GetSingleEntity(); } }
    public bool isBoard
    {
        get { return boardEntity != null; }
        set
        {
            var entity = boardEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBoard = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity cameraEntity { get { return GetGroup(GameMatcher.Camera).GetSingleEntity(); } }
    public CameraComponent camera { get { return cameraEntity.camera; } }
    public bool hasCamera { get { return cameraEntity != null; } }

    public GameEntity SetCamera(UnityEngine.Transform newTransform) {
        if (hasCamera) {
            throw new Entitas.EntitasException("Could not set Camera!\n" + this + " already has an entity with CameraComponent!",
                "You should check if the context already has a cameraEntity before setting it or use context.ReplaceCamera().");
        }
        var entity = CreateEntity();
        entity.AddCamera(newTransform);
        return entity;
    }

    public void ReplaceCamera(UnityEngine.Transform newTransform) {
        var entity = cameraEntity;
        if (entity == null) {
            entity = SetCamera(newTransform);
        } else {
            entity.ReplaceCamera(newTransform);
        }
    }

    public void RemoveCamera() {
        cameraEntity.Destroy();
    }

    public GameEntity checkBoardCommandEntity { get { return GetGroup(GameMatcher.CheckBoardCommand).GetSingleEntity(); } }
    public bool isCheckBoardCommand
    {
        get { return checkBoardCommandEntity != null; }
        set
        {
            var entity = checkBoardCommandEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCheckBoardCommand = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity controlPlacePieceCommandEntity { get { return GetGroup(GameMatcher.ControlPlacePieceCommand).GetSingleEntity(); } }
    public ControlPlacePieceCommand controlPlacePieceCommand { get { return controlPlacePieceCommandEntity.controlPlacePieceCommand; } }
    public bool hasControlPlacePieceCommand { get { return controlPlacePieceCommandEntity != null; } }

    public GameEntity SetControlPlacePieceCommand(GameEntity newValue) {
        if (hasControlPlacePieceCommand) {
            throw new Entitas.EntitasException("Could not set ControlPlacePieceCommand!\n" + this + " already has an entity with ControlPlacePieceCommand!",
                "You should check if the context already has a controlPlacePieceCommandEntity before setting it or use context.ReplaceControlPlacePieceCommand().");
        }
        var entity = CreateEntity();
        entity.AddControlPlacePieceCommand(newValue);
        return entity;
    }

    public void ReplaceControlPlacePieceCommand(GameEntity newValue) {
        var entity = controlPlacePieceCommandEntity;
        if (entity == null) {
            entity = SetControlPlacePieceCommand(newValue);
        } else {
            entity.ReplaceControlPlacePieceCommand(newValue);
        }
    }

    public void RemoveControlPlacePieceCommand() {
        controlPlacePieceCommandEntity.Destroy();
    }

    public GameEntity createNewPiecesCommandEntity { get { return GetGroup(GameMatcher.CreateNewPiecesCommand).GetSingleEntity(); } }
    public bool isCreateNewPiecesCommand
    {
        get { return createNewPiecesCommandEntity != null; }
        set
        {
            var entity = createNewPiecesCommandEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCreateNewPiecesCommand = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity damageBlocksCommandEntity { get { return GetGroup(GameMatcher.DamageBlocksCommand).GetSingleEntity(); } }
    public DamageBlocksCommand damageBlocksCommand { get { return damageBlocksCommandEntity.damageBlocksCommand; } }
    public bool hasDamageBlocksCommand { get { return damageBlocksCommandEntity != null; } }

    public GameEntity SetDamageBlocksCommand(System.Collections.Generic.List<GameEntity> newList) {
        if (hasDamageBlocksCommand) {
            throw new Entitas.EntitasException("Could not set DamageBlocksCommand!\n" + this + " already has an entity with DamageBlocksCommand!",
                "You should check if the context already has a damageBlocksCommandEntity before setting it or use context.ReplaceDamageBlocksCommand().");
        }
        var entity = CreateEntity();
        entity.AddDamageBlocksCommand(newList);
        return entity;
    }

    public void ReplaceDamageBlocksCommand(System.Collections.Generic.List<GameEntity> newList) {
        var entity = damageBlocksCommandEntity;
        if (entity == null) {
            entity = SetDamageBlocksCommand(newList);
        } else {
            entity.ReplaceDamageBlocksCommand(newList);
        }
    }

    public void RemoveDamageBlocksCommand() {
        damageBlocksCommandEntity.Destroy();
    }

    public GameEntity executeEntity { get { return GetGroup(GameMatcher.Execute).GetSingleEntity(); } }
    public bool isExecute
    {
        get { return executeEntity != null; }
        set
        {
            var entity = executeEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isExecute = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity executeTimerEntity { get { return GetGroup(GameMatcher.ExecuteTimer).GetSingleEntity(); } }
    public ExecuteTimerComponent executeTimer { get { return executeTimerEntity.executeTimer; } }
    public bool hasExecuteTimer { get { return executeTimerEntity != null; } }

    public GameEntity SetExecuteTimer(float newValue) {
        if (hasExecuteTimer) {
            throw new Entitas.EntitasException("Could not set ExecuteTimer!\n" + this + " already has an entity with ExecuteTimerComponent!",
                "You should check if the context already has a executeTimerEntity before setting it or use context.ReplaceExecuteTimer().");
        }
        var entity = CreateEntity();
        entity.AddExecuteTimer(newValue);
        return entity;
    }

    public void ReplaceExecuteTimer(float newValue) {
        var entity = executeTimerEntity;
        if (entity == null) {
            entity = SetExecuteTimer(newValue);
        } else {
            entity.ReplaceExecuteTimer(newValue);
        }
    }

    public void RemoveExecuteTimer() {
        executeTimerEntity.Destroy();
    }

    public GameEntity gameSessionEntity { get { return GetGroup(GameMatcher.GameSession).GetSingleEntity(); } }
    public GameSessionComponent gameSession { get { return gameSessionEntity.gameSession; } }
    public bool hasGameSession { get { return gameSessionEntity != null; } }

    public GameEntity SetGameSession(GameSessionData newData) {
        if (hasGameSession) {
            throw new Entitas.EntitasException("Could not set GameSession!\n" + this + " already has an entity with GameSessionComponent!",
                "You should check if the context already has a gameSessionEntity before setting it or use context.ReplaceGameSession().");
        }
        var entity = CreateEntity();
        entity.AddGameSession(newData);
        return entity;
    }

    public void ReplaceGameSession(GameSessionData newData) {
        var entity = gameSessionEntity;
        if (entity == null) {
            entity = SetGameSession(newData);
        } else {
            entity.ReplaceGameSession(newData);
        }
    }

    public void RemoveGameSession() {
        gameSessionEntity.Destroy();
    }

    public GameEntity loadLevelCommandEntity { get { return GetGroup(GameMatcher.LoadLevelCommand).GetSingleEntity(); } }
    public LoadLevelCommand loadLevelCommand { get { return loadLevelCommandEntity.loadLevelCommand; } }
    public bool hasLoadLevelCommand { get { return loadLevelCommandEntity != null; } }

    public GameEntity SetLoadLevelCommand(string newLevelId) {
        if (hasLoadLevelCommand) {
            throw new Entitas.EntitasException("Could not set LoadLevelCommand!\n" + this + " already has an entity with LoadLevelCommand!",
                "You should check if the context already has a loadLevelCommandEntity before setting it or use context.ReplaceLoadLevelCommand().");
        }
        var entity = CreateEntity();
        entity.AddLoadLevelCommand(newLevelId);
        return entity;
    }

    public void ReplaceLoadLevelCommand(string newLevelId) {
        var entity = loadLevelCommandEntity;
        if (entity == null) {
            entity = SetLoadLevelCommand(newLevelId);
        } else {
            entity.ReplaceLoadLevelCommand(newLevelId);
        }
    }

    public void RemoveLoadLevelCommand() {
        loadLevelCommandEntity.Destroy();
    }

    public GameEntity pieceTrayEntity { get { return GetGroup(GameMatcher.PieceTray).GetSingleEntity(); } }
    public bool isPieceTray
    {
        get { return pieceTrayEntity != null; }
        set
        {
            var entity = pieceTrayEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPieceTray = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity placeBlocksCommandEntity { get { return GetGroup(GameMatcher.PlaceBlocksCommand).GetSingleEntity(); } }
    public PlaceBlocksCommand placeBlocksCommand { get { return placeBlocksCommandEntity.placeBlocksCommand; } }
    public bool hasPlaceBlocksCommand { get { return placeBlocksCommandEntity != null; } }

    public GameEntity SetPlaceBlocksCommand(System.Collections.Generic.List<GameEntity> newList) {
        if (hasPlaceBlocksCommand) {
            throw new Entitas.EntitasException("Could not set PlaceBlocksCommand!\n" + this + " already has an entity with PlaceBlocksCommand!",
                "You should check if the context already has a placeBlocksCommandEntity before setting it or use context.ReplacePlaceBlocksCommand().");
        }
        var entity = CreateEntity();
        entity.AddPlaceBlocksCommand(newList);
        return entity;
    }

    public void ReplacePlaceBlocksCommand(System.Collections.Generic.List<GameEntity> newList) {
        var entity = placeBlocksCommandEntity;
        if (entity == null) {
            entity = SetPlaceBlocksCommand(newList);
        } else {
            entity.ReplacePlaceBlocksCommand(newList);
        }
    }

    public void RemovePlaceBlocksCommand() {
        placeBlocksCommandEntity.Destroy();
    }

    public GameEntity placePieceCommandEntity { get { return GetGroup(GameMatcher.PlacePieceCommand).GetSingleEntity(); } }
    public PlacePieceCommand placePieceCommand { get { return placePieceCommandEntity.placePieceCommand; } }
    public bool hasPlacePieceCommand { get { return placePieceCommandEntity != null; } }

    public GameEntity SetPlacePieceCommand(GameEntity newValue) {
        if (hasPlacePieceCommand) {
            throw new Entitas.EntitasException("Could not set PlacePieceCommand!\n" + this + " already has an entity with PlacePieceCommand!",
                "You should check if the context already has a placePieceCommandEntity before setting it or use context.ReplacePlacePieceCommand().");
        }
        var entity = CreateEntity();
        entity.AddPlacePieceCommand(newValue);
        return entity;
    }

    public void ReplacePlacePieceCommand(GameEntity newValue) {
        var entity = placePieceCommandEntity;
        if (entity == null) {
            entity = SetPlacePieceCommand(newValue);
        } else {
            entity.ReplacePlacePieceCommand(newValue);
        }
    }

    public void RemovePlacePieceCommand() {
        placePieceCommandEntity.Destroy();
    }

    public GameEntity selectedEntity { get { return GetGroup(GameMatcher.Selected).GetSingleEntity(); } }
    public bool isSelected
    {
        get { return selectedEntity != null; }
        set
        {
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

    public GameEntity tutorialEnabledEntity { get { return GetGroup(GameMatcher.TutorialEnabled).GetSingleEntity(); } }
    public bool isTutorialEnabled
    {
        get { return tutorialEnabledEntity != null; }
        set
        {
            var entity = tutorialEnabledEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isTutorialEnabled = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity videoTutorialEntity { get { return GetGroup(GameMatcher.VideoTutorial).GetSingleEntity(); } }
    public VideoTutorialComponent videoTutorial { get { return videoTutorialEntity.videoTutorial; } }
    public bool hasVideoTutorial { get { return videoTutorialEntity != null; } }

    public GameEntity SetVideoTutorial(string newValue) {
        if (hasVideoTutorial) {
            throw new Entitas.EntitasException("Could not set VideoTutorial!\n" + this + " already has an entity with VideoTutorialComponent!",
                "You should check if the context already has a videoTutorialEntity before setting it or use context.ReplaceVideoTutorial().");
        }
        var entity = CreateEntity();
        entity.AddVideoTutorial(newValue);
        return entity;
    }

    public void ReplaceVideoTutorial(string newValue) {
        var entity = videoTutorialEntity;
        if (entity == null) {
            entity = SetVideoTutorial(newValue);
        } else {
            entity.ReplaceVideoTutorial(newValue);
        }
    }

    public void RemoveVideoTutorial() {
        videoTutorialEntity.Destroy();
    }
}
