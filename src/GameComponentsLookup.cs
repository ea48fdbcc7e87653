/// <summary>
/// Fixes each Game component's slot index (0 to 77) and pairs it with a display name and a type, so
/// that componentNames[i] and componentTypes[i] both describe the component whose constant is i.
/// For example, Block = 5 maps to componentNames[5] "Block" and to componentTypes[5]
/// BlockComponent. GameContext passes TotalComponents (78) and both arrays to its base, so the
/// three must stay aligned. Inserting or reordering a constant without moving its array entries at
/// the same position would tie entities, matchers and names to the wrong component.
/// </summary>
public static class GameComponentsLookup {

    public const int Angle = 0;
    public const int AngleListener = 1;
    public const int AnimatingEntity = 2;
    public const int BePlaced = 3;
    public const int BlockColor = 4;
    public const int Block = 5;
    public const int Board = 6;
    public const int Breakable = 7;
    public const int Camera = 8;
    public const int CameraTarget = 9;
    public const int ChangeScoreCommand = 10;
    public const int CheckBoardCommand = 11;
    public const int CheckBoardCommandListener = 12;
    public const int Collide = 13;
    public const int CollideListener = 14;
    public const int CollideRemovedListener = 15;
    public const int ControlPlacePieceCommand = 16;
    public const int ControlPlacePieceCommandListener = 17;
    public const int CreateNewPiecesCommand = 18;
    public const int CreateNewPiecesCommandListener = 19;
    public const int DamageBlocksCommand = 20;
    public const int DamageBlocksCommandListener = 21;
    public const int DamagedPosition = 22;
    public const int DeactivatedTurn = 23;
    public const int Destroyed = 24;
    public const int DestroyedListener = 25;
    public const int Drag = 26;
    public const int Execute = 27;
    public const int ExecuteListener = 28;
    public const int ExecuteTimer = 29;
    public const int ExecuteTimerListener = 30;
    public const int GameHealthListener = 31;
    public const int GameScoreListener = 32;
    public const int GameSelectedListener = 33;
    public const int GameSelectedRemovedListener = 34;
    public const int GameSession = 35;
    public const int GameVisualListener = 36;
    public const int Grid = 37;
    public const int GridPosition = 38;
    public const int GridSize = 39;
    public const int Health = 40;
    public const int Id = 41;
    public const int LoadLevelCommand = 42;
    public const int Mecanim = 43;
    public const int MecanimListener = 44;
    public const int Orthographic = 45;
    public const int ParentGrid = 46;
    public const int ParentGridListener = 47;
    public const int ParentGridRemovedListener = 48;
    public const int Piece = 49;
    public const int PieceRotation = 50;
    public const int PieceTray = 51;
    public const int PlaceBlocksCommand = 52;
    public const int PlaceBlocksCommandListener = 53;
    public const int PlacePieceCommand = 54;
    public const int PlacePieceCommandListener = 55;
    public const int Position = 56;
    public const int PositionListener = 57;
    public const int PredefinedTray = 58;
    public const int Prefab = 59;
    public const int RemoveBlockCommand = 60;
    public const int RemoveBlocksByColorCommand = 61;
    public const int RemovedFromGrid = 62;
    public const int RemovedFromGridListener = 63;
    public const int Scale = 64;
    public const int ScaleListener = 65;
    public const int Scorable = 66;
    public const int Score = 67;
    public const int Selected = 68;
    public const int Tile = 69;
    public const int TutorialEnabled = 70;
    public const int VideoTutorial = 71;
    public const int VideoTutorialListener = 72;
    public const int View = 73;
    public const int ViewParent = 74;
    public const int ViewParentListener = 75;
    public const int ViewParentRemovedListener = 76;
    public const int Visual = 77;

    public const int TotalComponents = 78;

    public static readonly string[] componentNames = {
        "Angle",
        "AngleListener",
        "AnimatingEntity",
        "BePlaced",
        "BlockColor",
        "Block",
        "Board",
        "Breakable",
        "Camera",
        "CameraTarget",
        "ChangeScoreCommand",
        "CheckBoardCommand",
        "CheckBoardCommandListener",
        "Collide",
        "CollideListener",
        "CollideRemovedListener",
        "ControlPlacePieceCommand",
        "ControlPlacePieceCommandListener",
        "CreateNewPiecesCommand",
        "CreateNewPiecesCommandListener",
        "DamageBlocksCommand",
        "DamageBlocksCommandListener",
        "DamagedPosition",
        "DeactivatedTurn",
        "Destroyed",
        "DestroyedListener",
        "Drag",
        "Execute",
        "ExecuteListener",
        "ExecuteTimer",
        "ExecuteTimerListener",
        "GameHealthListener",
        "GameScoreListener",
        "GameSelectedListener",
        "GameSelectedRemovedListener",
        "GameSession",
        "GameVisualListener",
        "Grid",
        "GridPosition",
        "GridSize",
        "Health",
        "Id",
        "LoadLevelCommand",
        "Mecanim",
        "MecanimListener",
        "Orthographic",
        "ParentGrid",
        "ParentGridListener",
        "ParentGridRemovedListener",
        "Piece",
        "PieceRotation",
        "PieceTray",
        "PlaceBlocksCommand",
        "PlaceBlocksCommandListener",
        "PlacePieceCommand",
        "PlacePieceCommandListener",
        "Position",
        "PositionListener",
        "PredefinedTray",
        "Prefab",
        "RemoveBlockCommand",
        "RemoveBlocksByColorCommand",
        "RemovedFromGrid",
        "RemovedFromGridListener",
        "Scale",
        "ScaleListener",
        "Scorable",
        "Score",
        "Selected",
        "Tile",
        "TutorialEnabled",
        "VideoTutorial",
        "VideoTutorialListener",
        "View",
        "ViewParent",
        "ViewParentListener",
        "ViewParentRemovedListener",
        "Visual"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AngleComponent),
        typeof(AngleListenerComponent),
        typeof(AnimatingEntityComponent),
        typeof(BePlacedComponent),
        typeof(BlockColorComponent),
        typeof(BlockComponent),
        typeof(BoardComponent),
        typeof(BreakableComponent),
        typeof(CameraComponent),
        typeof(CameraTargetComponent),
        typeof(ChangeScoreCommand),
        typeof(CheckBoardCommand),
        typeof(CheckBoardCommandListenerComponent),
        typeof(CollideComponent),
        typeof(CollideListenerComponent),
        typeof(CollideRemovedListenerComponent),
        typeof(ControlPlacePieceCommand),
        typeof(ControlPlacePieceCommandListenerComponent),
        typeof(CreateNewPiecesCommand),
        typeof(CreateNewPiecesCommandListenerComponent),
        typeof(DamageBlocksCommand),
        typeof(DamageBlocksCommandListenerComponent),
        typeof(DamagedPositionComponent),
        typeof(DeactivatedTurnComponent),
        typeof(DestroyedComponent),
        typeof(DestroyedListenerComponent),
        typeof(DragComponent),
        typeof(ExecuteComponent),
        typeof(ExecuteListenerComponent),
        typeof(ExecuteTimerComponent),
        typeof(ExecuteTimerListenerComponent),
        typeof(GameHealthListenerComponent),
        typeof(GameScoreListenerComponent),
        typeof(GameSelectedListenerComponent),
        typeof(GameSelectedRemovedListenerComponent),
        typeof(GameSessionComponent),
        typeof(GameVisualListenerComponent),
        typeof(GridComponent),
        typeof(GridPositionComponent),
        typeof(GridSizeComponent),
        typeof(HealthComponent),
        typeof(IdComponent),
        typeof(LoadLevelCommand),
        typeof(MecanimComponent),
        typeof(MecanimListenerComponent),
        typeof(OrthographicComponent),
        typeof(ParentGridComponent),
        typeof(ParentGridListenerComponent),
        typeof(ParentGridRemovedListenerComponent),
        typeof(PieceComponent),
        typeof(PieceRotationComponent),
        typeof(PieceTrayComponent),
        typeof(PlaceBlocksCommand),
        typeof(PlaceBlocksCommandListenerComponent),
        typeof(PlacePieceCommand),
        typeof(PlacePieceCommandListenerComponent),
        typeof(PositionComponent),
        typeof(PositionListenerComponent),
        typeof(PredefinedTrayComponent),
        typeof(PrefabComponent),
        typeof(RemoveBlockCommand),
        typeof(RemoveBlocksByColorCommand),
        typeof(RemovedFromGridComponent),
        typeof(RemovedFromGridListenerComponent),
        typeof(ScaleComponent),
        typeof(ScaleListenerComponent),
        typeof(ScorableComponent),
        typeof(ScoreComponent),
        typeof(SelectedComponent),
        typeof(TileComponent),
        typeof(TutorialEnabledComponent),
        typeof(VideoTutorialComponent),
        typeof(VideoTutorialListenerComponent),
        typeof(ViewComponent),
        typeof(ViewParentComponent),
        typeof(ViewParentListenerComponent),
        typeof(ViewParentRemovedListenerComponent),
        typeof(VisualComponent)
    };
}
