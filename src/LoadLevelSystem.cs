/*
 * Builds a level when a LoadLevelCommand entity appears, checked each frame through a group. It
 * loads the level config and prefers a saved level's board, tray, session and score over the
 * config's defaults. It may also set up the tutorial, then builds the board, tray and blocks and
 * sizes the camera. Last, it destroys the command and dispatches turn_completed. The SavedLevel
 * entity written by SaveLevelSystem is what turns a load into a resume.
 */
using UnityEngine;
using Entitas;
using BrataRen.Framework.Core.EventSystem;

public class LoadLevelSystem : IInitializeSystem, IExecuteSystem
{
    private readonly GameContext gameContext;
    private readonly PlayerContext playerContext;

    /// <summary>
    /// Filled in Initialize, so Execute must not run before it.
    /// </summary>
    IGroup<GameEntity> loadLevelGroup;

    public LoadLevelSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        playerContext = contexts.player;
    }

    public void Initialize()
    {
        loadLevelGroup = gameContext.GetGroup(GameMatcher.LoadLevelCommand);
    }

    public void Execute()
    {
        if (loadLevelGroup.count <= 0)
        {
            return;
        }

        Dbg.Log("Running " + Time.frameCount, "00BFFF");

        GameEntity loadLevelEntity = loadLevelGroup.GetEntities().SingleEntity();
        string levelId = loadLevelEntity.loadLevelCommand.levelId;
        // Level files are read only once; later loads of the same id reuse the loaded config
        // entity.
        if (!ConfigManager.IsConfigEntityLoaded(levelId))
        {
            ConfigManager.LoadFile("Data/Levels/" + levelId);
        }
        ConfigEntity levelConfigEntity = ConfigManager.GetConfigEntity(levelId);

        PlayerEntity[] saveEntities = playerContext.GetGroup(PlayerMatcher.SavedLevel).GetEntities();
        PlayerEntity savedLevelEntity = null;
        PieceConfigComponent pieceConfigComponent = null;
        PredefinedTrayComponent predefinedTrayComponent = null;

        if (saveEntities.Length > 0)
        {
            savedLevelEntity = saveEntities[0];
            pieceConfigComponent = savedLevelEntity.pieceConfig;
            predefinedTrayComponent = savedLevelEntity.predefinedTray;
        }

        // A save without its own piece config falls back to the level's starting blocks.
        if (pieceConfigComponent == null)
        {
            pieceConfigComponent = levelConfigEntity.pieceConfig;
        }

        if (savedLevelEntity != null)
        {
            gameContext.SetGameSession(savedLevelEntity.savedLevel.sessionData);
            // The restored session keeps its counters but is relabelled as a resume of this level
            // id.
            gameContext.gameSession.data.startType = "resumegame";
            gameContext.gameSession.data.levelId = levelId;
        }
        else
        {
            CreateGameSession(levelId);
        }

        if (PlayerUtils.IsTutorialEnabled && !PlayerUtils.IsTutorialCompleted)
        {
            // A saved tray wins over the tutorial tray, so a resumed tutorial keeps the pieces it
            // had.
            if (predefinedTrayComponent == null)
            {
                predefinedTrayComponent = ConfigManager.GetConfigEntity("tutorial").predefinedTray;
            }

            // The intro popup and first step appear only before any move has been made in this
            // session.
            if (gameContext.gameSession.data.movesCount == 0)
            {
                BrataRen.Framework.Services.Tutorial.TutorialPanel.Instance.popup.gameObject.SetActive(true);
                GameServices.Tutorial.TriggerStepWithEventName("first_game_start");
            }

            gameContext.isTutorialEnabled = true;
        }

        CreateBoard(pieceConfigComponent, levelConfigEntity.tileConfig, predefinedTrayComponent);

        // The score must exist and be marked scorable before ScoreSystem will add to it.
        gameContext.gameSessionEntity.AddScore(savedLevelEntity != null ? savedLevelEntity.score.value : 0);
        gameContext.gameSessionEntity.isScorable = true;
        AnalyticsUtils.SendStartEvent();

        // Destroying the command empties the group, so Execute returns early until the next load.
        loadLevelGroup.GetEntities().SingleEntity().Destroy();

        EventDispatcher.DispatchEvent("turn_completed");
    }

    private void CreateGameSession(string levelId)
    {
        gameContext.SetGameSession(new GameSessionData());
        gameContext.gameSession.data.startType = "startgame";
        gameContext.gameSession.data.levelId = levelId;

        // Increments a persisted counter: a stored 4 gives this session index 5 and stores 5.
        gameContext.gameSession.data.gameIndex = GameServices.DB.GetInt("game_index", 0);
        gameContext.gameSession.data.gameIndex++;
        GameServices.DB.SetInt("game_index", gameContext.gameSession.data.gameIndex, true);
    }

    private void CreateBoard(PieceConfigComponent pieceConfig, TileConfigComponent tileConfig, PredefinedTrayComponent predefinedPieceTray)
    {
        //Board
        GameEntity boardEntity = EntityService.singleton.CreateBoard(tileConfig.size, tileConfig.tiles);

        //Piece tray
        GameEntity pieceTrayEntity = EntityService.singleton.CreatePieceTray();
        if (predefinedPieceTray != null)
        {
            pieceTrayEntity.AddPredefinedTray(predefinedPieceTray.pieces);
        }

        //Blocks
        if (pieceConfig.blocks != null)
        {
            foreach (PieceConfigBlock pieceBlock in pieceConfig.blocks)
            {
                EntityService.singleton.CreateBlock(boardEntity, pieceBlock.type, pieceBlock.position, pieceBlock.color);
            }
        }

        float defaultSize = Constants.Game.BASE_CAMERA_ORTOGRAPHIC_SIZE;
        IntVector2 boardSize = tileConfig.size;
        int maxSize = Mathf.Max(boardSize.x, boardSize.y);

        ConfigEntity boardConfigEntity = ConfigManager.GetConfigEntity("board");

        // Only boards larger than BASE_GRID_SIZE grow the camera, by one tile width per extra cell
        // along the longer side; a 10x7 board that is 2 above the base adds 2 tile widths.
        float increase = maxSize > Constants.Game.BASE_GRID_SIZE ? maxSize - Constants.Game.BASE_GRID_SIZE : 0;
        float sizeChange = increase * boardConfigEntity.gridConfig.tileSize.x;
        float camSize = defaultSize + sizeChange;

        // Zoom is reset to 1 and the existing multiplier kept; this replace triggers
        // CameraSizeSystem.
        gameContext.cameraEntity.ReplaceOrthographic(camSize, 1, gameContext.cameraEntity.orthographic.multiplier);

        Vector3 piecePos = pieceTrayEntity.position.value;
        // The tray is shifted down by as much as the view grew, so it stays below the larger
        // board.
        pieceTrayEntity.ReplacePosition(new Vector3(piecePos.x, piecePos.y - sizeChange, piecePos.z));
    }
}
