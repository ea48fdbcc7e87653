/*
 * Runs one editable grid in the scene: a tile object per cell, plus blocks placed onto cells by
 * touch or loaded from saved objects. The constructor indexes elements by id, spawns a
 * GridEditorView and subscribes to LeanTouch finger events; Create or LoadGrid must run before a
 * touch can edit, since the cell arrays are built there. Each GridObject in grid holds its block
 * object, so remove and DestroyCurrentGrid destroy the model entry and the scene object together.
 * Tool, element and color arrive from the view through the Set methods.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using Lean.Touch;

namespace BrataRen.TenTenWorldTour.LevelEditor.Grid {
    public class GridEditor {
        private GameObject tilePrefab;
        private GameObject blockPrefab;

        /// <summary>
        /// Keyed by element id; Dictionary.Add in the constructor throws if two elements share an
        /// id, so ids must be unique across all categories handed in.
        /// </summary>
        private Dictionary<string, Element> elements;

        private IntVector2 size;
        private GridEditorView view;
        private GameObject[,] tiles;
        private GridObject[,] grid;
        /// <summary>
        /// Parent of the view, every tile and every block, so activating or deactivating it shows
        /// or hides the whole editor at once.
        /// </summary>
        private Transform gridContainer;

        // External control
        private string currentElementId = null;
        private string activeTool = "Add";
        private string currentColor = "FFFFFF";

        public GridEditor(List<Element> elements) {
            tilePrefab = Resources.Load<GameObject>("LevelEditor/Grid/Tile");
            blockPrefab = Resources.Load<GameObject>("LevelEditor/Grid/Block");

            this.elements = new Dictionary<string, Element>();
            foreach(Element e in elements) {
                this.elements.Add(e.id, e);
            }

            GameObject view = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("LevelEditor/Grid/View"));
            this.view = view.GetComponent<GridEditorView>();
            // SetEditor must precede SyncColorWithEditor: the view's color handler returns without
            // effect while its editor is null, so the sync is what pushes the input field's
            // starting text into currentColor.
            this.view.SetEditor(this);
            this.view.SyncColorWithEditor();
            this.view.InitializeElements(this.elements.Values.ToList());

            gridContainer = new GameObject("_gridContainer").transform;
            this.view.transform.SetParent(gridContainer);

            SetViewActive(true);

            LeanTouch.OnFingerSet += onFingerSet;
        }

        public void Create(IntVector2 size) {
            // Old tiles and blocks are destroyed before size is overwritten, because
            // DestroyCurrentGrid loops over the current size.
            if(tiles != null) {
                DestroyCurrentGrid();
            }

            this.size = size;
            grid = new GridObject[size.x, size.y];
            tiles = new GameObject[size.x, size.y];

            for(int x = 0; x < size.x; x++) {
                for(int y = 0; y < size.y; y++) {
                    GameObject gobj = UnityEngine.Object.Instantiate<GameObject>(tilePrefab);
                    gobj.transform.position = new Vector3(x, y, 0);
                    gobj.transform.SetParent(gridContainer.transform);
                    gobj.GetComponent<Tile>().position = new IntVector2(x, y);
                    tiles[x, y] = gobj;
                }
            }

            // Centres the camera on the cell centres and fits the view; for a 10x10 grid the
            // camera sits at (4.5, 4.5) and orthographicSize is Max(10, 10 / 2 + 1) + 1 = 11, with
            // integer division on y.
            Camera.main.transform.position = new Vector3(size.x / 2f - 0.5f, size.y / 2f - 0.5f, -10);
            Camera.main.orthographicSize = Mathf.Max(size.x, size.y / 2 + 1) + 1;
        }

        public void LoadGrid(IntVector2 size, List<GridObject> objects) {
            Create(size);

            // add skips occupied cells, so when two objects share a position the first in the list
            // is kept; an unknown id throws from the elements lookup.
            foreach(GridObject obj in objects) {
                add(obj.position, obj.id, obj.color);
            }
        }

        public string GetElementCategory(string id) {
            return elements[id].category;
        }

        public void SetCurrentElement(string id) {
            this.currentElementId = id;
        }

        public void SetCurrentColor(string color) {
            this.currentColor = color;
        }

        public void SetTool(string tool) {
            this.activeTool = tool;
        }

        private void onFingerSet(LeanFinger leanFinger) {
            // Each GridEditor gets every finger event, so the inactive check keeps a hidden editor
            // from editing its grid.
            if(!gridContainer.gameObject.activeInHierarchy) return;
            if(leanFinger.IsOverGui) return;

            var touchPosition = Input.mousePosition;
            var point = Camera.main.ScreenToWorldPoint(touchPosition);
            var hit = Physics2D.Raycast(point, Vector2.zero);

            if(hit == null || hit.collider == null) return;

            var position = hit.collider.gameObject.GetComponent<Tile>().position;

            switch(activeTool) {
                case "Add":
                    // No color is passed, so blocks placed by touch keep color 0; only LoadGrid
                    // carries a stored color into add.
                    add(position, currentElementId);
                    break;
                case "Remove":
                    remove(position);
                    break;
            }
        }

        private void add(IntVector2 pos, string id, int color = 0) {
            if(grid[pos.x, pos.y] != null) return;

            Element elem = elements[id];
            GameObject blockInstance = UnityEngine.Object.Instantiate<GameObject>(blockPrefab, new Vector3(pos.x, pos.y), Quaternion.identity);
            blockInstance.GetComponent<SpriteRenderer>().sprite = SpriteLoader.GetSprite(elem.visual);
            blockInstance.GetComponent<SpriteRenderer>().color = Util.HexToColor("3e3e3e");
            blockInstance.transform.SetParent(gridContainer);

            grid[pos.x, pos.y] = new GridObject {
                id = elem.id,
                position = pos,
                sceneObject = blockInstance,
                color = color
            };
        }

        private void remove(IntVector2 pos) {
            if(grid[pos.x, pos.y] == null) return;

            UnityEngine.Object.Destroy(grid[pos.x, pos.y].sceneObject);
            grid[pos.x, pos.y] = null;
        }

        public void SetViewActive(bool value) {
            gridContainer.gameObject.SetActive(value);
            if(value) {
                Camera.main.transform.position = new Vector3(size.x / 2f - 0.5f, size.y / 2f - 0.5f, -10);
                Camera.main.orthographicSize = Mathf.Max(size.x, size.y / 2 + 1) + 1;
            }
        }

        public IntVector2 GetGridSize() {
            return size;
        }

        public List<GridObject> GetGridObjects() {
            List<GridObject> list = new List<GridObject>();

            for(int x = 0; x < size.x; x++) {
                for(int y = 0; y < size.y; y++) {
                    if(grid[x, y] != null) list.Add(grid[x, y]);
                }
            }

            return list;
        }

        public void DestroyCurrentGrid() {
            if(tiles != null) {
                for(int x = 0; x < size.x; x++) {
                    for(int y = 0; y < size.y; y++) {
                        if(tiles[x, y] != null) UnityEngine.Object.Destroy(tiles[x, y]);
                    }
                }
            }

            if(grid != null) {
                for(int x = 0; x < size.x; x++) {
                    for(int y = 0; y < size.y; y++) {
                        if(grid[x, y] != null && grid[x, y].sceneObject != null) UnityEngine.Object.Destroy(grid[x, y].sceneObject);
                    }
                }
            }

            grid = null;
            tiles = null;
        }
    }
}
