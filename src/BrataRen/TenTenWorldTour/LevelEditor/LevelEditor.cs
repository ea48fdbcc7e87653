/*
 * Scene entry point for the level editor: it builds two GridEditors, one offering only blocks for
 * pieces and one offering blocks and tiles for levels, from the Resources JSON configs. Keyboard
 * shortcuts in Update swap between editing and a play test: Ctrl+A hands the level id from the
 * menu to the Entitas game and hides the editors, Ctrl+S marks the game's entities destroyed and
 * brings the level editor back. The Get and Load methods turn a grid's objects into piece and tile
 * config components and back, using each element's category to tell blocks from tiles.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using System.IO;
using System;
using UnityEngine.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrataRen.TenTenWorldTour.LevelEditor.Grid;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    public class LevelEditor : MonoBehaviour {
        /// <summary>
        /// Set in Awake, so other components can reach it from their own Start onward.
        /// </summary>
        public static LevelEditor Instance { get; private set; }

        public UIManager uiManager;
        public GridEditor pieceEditor { get; private set; }
        public GridEditor levelEditor { get; private set; }
        public PieceWeights pieceWeights { get; private set; }

        private GameObject game;
        /// <summary>
        /// True while a level is being played; it gates Ctrl+A and Ctrl+S so each fires only in the
        /// matching mode.
        /// </summary>
        private bool isLoaded = false;

        void Awake() {
            Instance = this;
        }

        void Start() {
            uiManager.Show<LevelEditorMainMenu>();

            InitializePieceEditor();
            InitializeLevelEditor();

            // Both editors stay hidden until a menu creates or loads a grid; hidden editors also
            // ignore touches.
            levelEditor.SetViewActive(false);
            pieceEditor.SetViewActive(false);

            pieceWeights = new PieceWeights();

            // Initialize the Object Pool!
            ObjectPool.GetInstance().Init(transform);

            DataProvider data = new DataProvider();
            // DataProvider is constructed with new, so its Awake and Start are called by hand
            // here.
            data.Awake();
            data.Start();
        }

        void Update() {
            if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
                if(Input.GetKeyDown(KeyCode.A) && !this.isLoaded) {
                    string id = uiManager.GetComponentInChildren<LevelEditorMenu>().GetLevelId();
                    // A missing level asset makes the shortcut do nothing, leaving the editor as
                    // it was.
                    TextAsset levelConfigAsset = Resources.Load<TextAsset>("Data/Levels/" + id);

                    if(levelConfigAsset == null) {
                        return;
                    }

                    if(ConfigManager.IsConfigEntityLoaded(id)) {
                        ConfigManager.UnloadEntity(id);
                    }

                    // The Game object, its controllers and the camera entity are made on the first
                    // play test only and reused by later ones, since Ctrl+S does not destroy them.
                    if(game == null) {
                        game = new GameObject("Game");
                        game.AddComponent<GameController>();
                        game.AddComponent<InputController>();
                        // The game's systems work on the camera entity that Main.StartGame makes in
                        // the game.
                        GameEntity cameraEntity = Contexts.sharedInstance.game.CreateEntity();
                        cameraEntity.AddCamera(Camera.main.transform);
                        cameraEntity.AddPosition(new Vector3(0, 0, -10));
                        cameraEntity.AddOrthographic(Camera.main.orthographicSize, 1f, 1f);
                    }
                    Contexts.sharedInstance.game.CreateEntity().AddLoadLevelCommand(id);
                    // Overrides the camera set up by the grid editor for the game's view.
                    Camera.main.orthographicSize = 14f;
                    Camera.main.transform.position = new Vector3(0, 0, -10);
                    levelEditor.SetViewActive(false);
                    pieceEditor.SetViewActive(false);
                    uiManager.gameObject.SetActive(false);
                    this.isLoaded = true;
                }
            }

            if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
                if(Input.GetKeyDown(KeyCode.S) && isLoaded) {
                    List<GameEntity> toDestroy = new List<GameEntity>();
                    GameContext context = Contexts.sharedInstance.game;
                    GameEntity[] tiles = context.GetGroup(GameMatcher.AllOf(GameMatcher.Tile)).GetEntities();
                    GameEntity[] blocks = context.GetGroup(GameMatcher.AllOf(GameMatcher.Block)).GetEntities();
                    GameEntity[] pieces = context.GetGroup(GameMatcher.AllOf(GameMatcher.Piece)).GetEntities();

                    // Tiles, blocks, pieces, the board and the piece tray are flagged with
                    // isDestroyed; the camera entity is not in the list and survives for the next
                    // play test.
                    toDestroy.AddRange(blocks);
                    toDestroy.AddRange(pieces);
                    toDestroy.AddRange(tiles);

                    toDestroy.Add(context.boardEntity);
                    toDestroy.Add(context.pieceTrayEntity);

                    foreach(GameEntity e in toDestroy) {
                        e.isDestroyed = true;
                    }
                    // Only the level editor comes back; the piece editor stays hidden after a play
                    // test.
                    levelEditor.SetViewActive(true);
                    uiManager.gameObject.SetActive(true);
                    isLoaded = false;
                }
            }
        }

        private void InitializePieceEditor() {
            TextAsset blockConfigAsset = Resources.Load<TextAsset>("Data/BlockConfig");
            // BlockConfig is a JSON object keyed by block id; each value is re-serialized with
            // ToString and parsed again as a JToken so its LevelEditor section can be read.
            Dictionary<string, object> blockCfg = JsonConvert.DeserializeObject<Dictionary<string, object>>(blockConfigAsset.text);
            List<Element> pieces = new List<Grid.Element>();
            foreach(KeyValuePair<string, object> obj in blockCfg) {
                JToken blockData = JsonConvert.DeserializeObject<JToken>(obj.Value.ToString());
                // Entries without a LevelEditor section are left out of the editor; visualPath is
                // the sprite path later passed to SpriteLoader.
                if(blockData["LevelEditor"] == null) continue;
                string path = blockData["LevelEditor"]["visualPath"].ToString();

                pieces.Add(new Grid.Element {
                    category = "Blocks",
                    id = obj.Key,
                    visual = path
                });
            }

            this.pieceEditor = new GridEditor(pieces);
        }

        private void InitializeLevelEditor() {
            // Add Blocks
            TextAsset blockConfigAsset = Resources.Load<TextAsset>("Data/BlockConfig");
            Dictionary<string, object> blockJsonObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(blockConfigAsset.text);

            // Add Tiles
            TextAsset tileConfigAsset = Resources.Load<TextAsset>("Data/TileConfig");
            Dictionary<string, object> tileJsonObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(tileConfigAsset.text);

            List<Element> elementsForLevelEditor = new List<Element>();

            // Block and tile ids go into one list, and GridEditor throws on a duplicate id, so no
            // id may appear in both configs.
            foreach(KeyValuePair<string, object> obj in blockJsonObj) {
                JToken blockData = JsonConvert.DeserializeObject<JToken>(obj.Value.ToString());
                if(blockData["LevelEditor"] == null) continue;
                string path = blockData["LevelEditor"]["visualPath"].ToString();

                elementsForLevelEditor.Add(new Grid.Element {
                    category = "Blocks",
                    id = obj.Key,
                    visual = path
                });
            }

            foreach(KeyValuePair<string, object> obj in tileJsonObj) {
                JToken tileData = JsonConvert.DeserializeObject<JToken>(obj.Value.ToString());
                if(tileData["LevelEditor"] == null) continue;
                string path = tileData["LevelEditor"]["visualPath"].ToString();

                elementsForLevelEditor.Add(new Grid.Element {
                    category = "Tiles",
                    id = obj.Key,
                    visual = path
                });
            }

            this.levelEditor = new GridEditor(elementsForLevelEditor);
        }

        public void CreatePieceEditor(int x, int y) {
            pieceEditor.Create(new IntVector2(x, y));
            pieceEditor.SetViewActive(true);
        }

        public void CreateLevelEditor(int x, int y) {
            levelEditor.Create(new IntVector2(x, y));
            levelEditor.SetViewActive(true);
        }

        public PieceConfigComponent GetPieceData(GridEditor editor) {
            List<GridObject> objects = editor.GetGridObjects();
            PieceConfigComponent cfg = new PieceConfigComponent();
            cfg.blocks = new List<PieceConfigBlock>();
            // Size comes from the grid even when no Blocks objects exist, so an empty grid still
            // yields its dimensions with an empty block list.
            cfg.size = editor.GetGridSize();

            foreach(GridObject obj in objects) {
                // Objects of other categories, such as tiles in the level editor, are skipped.
                if(editor.GetElementCategory(obj.id).Equals("Blocks"))
                    cfg.blocks.Add(new PieceConfigBlock {
                        position = obj.position,
                        type = obj.id,
                        color = obj.color
                    });
            }

            return cfg;
        }

        public TileConfigComponent GetTileData(GridEditor editor) {
            List<GridObject> objects = editor.GetGridObjects();
            TileConfigComponent cfg = new TileConfigComponent();
            cfg.tiles = new List<PieceConfigBlock>();
            cfg.size = editor.GetGridSize();

            foreach(GridObject obj in objects) {
                // Only Tiles objects are kept, and color is left unset in each saved tile.
                if(editor.GetElementCategory(obj.id).Equals("Tiles"))
                    cfg.tiles.Add(new PieceConfigBlock {
                        position = obj.position,
                        type = obj.id,
                    });
            }

            return cfg;
        }

        public void LoadPieceData(GridEditor editor, PieceConfigComponent cfg) {
            List<GridObject> objects = new List<GridObject>();
            foreach(PieceConfigBlock block in cfg.blocks) {
                objects.Add(new GridObject {
                    id = block.type,
                    position = block.position,
                    color = block.color
                });
            }

            // LoadGrid recreates the grid at cfg.size, destroying what the editor showed before.
            editor.LoadGrid(cfg.size, objects);
            editor.SetViewActive(true);
        }

        public void LoadLevelData(PieceConfigComponent pieceCfg, TileConfigComponent tileCfg, PieceWeightsComponent weightCfg) {
            List<GridObject> objects = new List<GridObject>();
            foreach(PieceConfigBlock block in pieceCfg.blocks) {
                objects.Add(new GridObject {
                    id = block.type,
                    position = block.position,
                    color = block.color
                });
            }

            // Tiles are appended after blocks, and add skips occupied cells, so where a block and
            // a tile share a cell only the block is loaded.
            foreach(PieceConfigBlock block in tileCfg.tiles) {
                objects.Add(new GridObject {
                    id = block.type,
                    position = block.position,
                    color = block.color
                });
            }

            // The grid size is taken from the piece config only.
            levelEditor.LoadGrid(pieceCfg.size, objects);
            levelEditor.SetViewActive(true);
        }
    }
}
