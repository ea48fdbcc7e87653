/*
 * Holds the shared constants for the game: theme names, animation timings, audio clip keys and
 * their group key, storage keys, game tuning values and resource paths. ContextInitializer pairs
 * each Audio key with a clip path and lists the thirteen line-cleared keys under the AudioGroup
 * key, so adding a clip means adding an entry in both places. ResourceKeys builds every path at
 * compile time by joining a private folder prefix with a name.
 */
using System.Collections.Generic;

public static class Constants
{
    public static class Theme
    {
        public const string DEFAULT_THEME = "LightTheme";
        public const string DARK_THEME = "DarkTheme";

        /// <summary>
        /// THEMES is a static field holding a mutable list, not a const, so an Add or Remove on it
        /// is seen by every reader; it starts with the two theme names, default first.
        /// </summary>
        public static List<string> THEMES = new List<string>() {DEFAULT_THEME, DARK_THEME};
    }

    public static class Animation
    {
        public const string DEFAULT_BRANCH = "default";
        
        public const float PLACED_DURATION = 0.15f;
        public const float DESTROYED_DURATION = 0.25f;
        public const float HOLD_ANIMATION_DURATION = 0.19999999f;
        public const float RETURN_ANIMATION_DURATION = 0.099999994f;
        public const float SQUARE_DELAY = 0.05f;
    }
    
    public static class Audio
    {
        public const string GAME_OVER = "game_over";
        public const string GAME_OVER_HISCORE = "game_over_hiscore";
        public const string PLAY = "play";
        public const string HISCORE = "hiscore";
        public const string UI_TAP = "ui_tap";
        /// <summary>
        /// LINE_CLEARED_1 to LINE_CLEARED_13 are the thirteen members of the
        /// AudioGroup.LINE_CLEARED list in ContextInitializer, registered there in this numeric
        /// order.
        /// </summary>
        public const string LINE_CLEARED_1 = "line_cleared_1";
        public const string LINE_CLEARED_2 = "line_cleared_2";
        public const string LINE_CLEARED_3 = "line_cleared_3";
        public const string LINE_CLEARED_4 = "line_cleared_4";
        public const string LINE_CLEARED_5 = "line_cleared_5";
        public const string LINE_CLEARED_6 = "line_cleared_6";
        public const string LINE_CLEARED_7 = "line_cleared_7";
        public const string LINE_CLEARED_8 = "line_cleared_8";
        public const string LINE_CLEARED_9 = "line_cleared_9";
        public const string LINE_CLEARED_10 = "line_cleared_10";
        public const string LINE_CLEARED_11 = "line_cleared_11";
        public const string LINE_CLEARED_12 = "line_cleared_12";
        public const string LINE_CLEARED_13 = "line_cleared_13";
        public const string NEW_PIECE_TRAY = "new_piece_tray";
        public const string PIECE_PLACED = "piece_placed";
        public const string PIECE_PLACING_FAILED = "piece_placing_failed";
        public const string PIECE_PICKED_UP = "piece_picked_up";
    }

    public static class AudioGroup
    {
        /// <summary>
        /// Names a group rather than a single clip; the audio context maps it to the list of
        /// thirteen line-cleared clip keys.
        /// </summary>
        public const string LINE_CLEARED = "line_cleared";
    }
    
    public static class DBKeys
    {
        public const string GAME_INDEX = "game_index";
        public const string SAVE_GAME = "savegame";
    }

    public static class Game
    {
        public const string DEFAULT_LEVEL = "default";

        public const float PIECE_SCALE = 0.6f;
        public const float SELECTED_PIECE_BLOCK_SCALE = 0.92f;
        
        public const float BASE_CAMERA_ORTOGRAPHIC_SIZE = 10.3f;
        public const float BASE_GRID_SIZE = 10.0f;
        
        /// <summary>
        /// The two accepted values for a predefined piece tray setting, kept as strings so they can
        /// be compared with text from data.
        /// </summary>
        public const string PREDEFINED_PIECE_TRAY__RANDOM = "random";
        public const string PREDEFINED_PIECE_TRAY__VALID = "valid";
        
        public const int COLOR_MATCH_AMOUNT = 3;
        
        public const int RATE_US_POPUP_DISPLAY_COUNT = 31;
    }

    public static class IAP
    {
        public const string REMOVE_ADS = "com.brataren.tentencolor.removeads";
    }

    public static class Support
    {
        public const string MAIL = "support@puzzlegame.example";
    }
    
    /**
     * The ResourceKeys class holds all the data folders in an easy to find place
     * as well as resources required by the code
     */
    public static class ResourceKeys
    {
        /// <summary>
        /// Both prefixes end with a slash, so each public key is a ready path: GRID_DATA_CONFIG
        /// becomes "Data/GridConfig", and LEVEL_FOLDER becomes "Data/Levels/", which keeps its
        /// trailing slash so a level name can be appended directly.
        /// </summary>
        private const string DATA_FOLDER = "Data/";
        private const string PREFAB_FOLDER = "Prefabs/";
        
        public const string LEVEL_FOLDER = DATA_FOLDER + "Levels/";
        public const string GRID_DATA_CONFIG = DATA_FOLDER + "GridConfig";
        public const string BLOCK_DATA_CONFIG = DATA_FOLDER + "BlockConfig";
        public const string PIECE_DATA_CONFIG = DATA_FOLDER + "PieceConfig";
        public const string TILE_DATA_CONFIG = DATA_FOLDER + "TileConfig";
        public const string SCORE_CONFIG = DATA_FOLDER + "ScoreConfig";
        public const string ADS_CONFIG = DATA_FOLDER + "AdsConfig";
        public const string TUTORIAL_CONFIG = DATA_FOLDER + "TutorialConfig";

        public const string GAME_ELEMENT_PREFAB = PREFAB_FOLDER + "GameElement";
        public const string PIECE_PREFAB = PREFAB_FOLDER + "Piece";
    }
}
