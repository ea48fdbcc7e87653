/*
 * The colour weights live in one dictionary that is handed to PieceWeights.Load at Start and
 * edited afterwards. Adds and removes rebuild the rows through ListController, while weight edits
 * only update the dictionary. The size and colour fields must hold integers, because int.Parse
 * throws a FormatException on anything else, including empty text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Holds the level id for the play-test, opens the level grid at the typed size and edits the
    /// colour weights, whose dictionary PieceWeights shares.
    /// </summary>
    public class LevelEditorMenu : Menu {
        public InputField levelIdField;
        public InputField levelWidthField;
        public InputField levelHeightField;
        public Button createLevelButton;
        public ListController colorWeightList;
        public InputField colorField;
        public Button addColorButton;

        /// <summary>
        /// The dictionary passed to PieceWeights.Load; this class only changes it in place through
        /// Add, the indexer and Remove, and never swaps in another instance.
        /// </summary>
        private Dictionary<int, float> colorWeights = new Dictionary<int, float>();

        void Start() {
            createLevelButton.onClick.AddListener(OnCreateLevelButtonClicked);
            addColorButton.onClick.AddListener(OnAddColorButtonClicked);
            // Loaded with no piece weights and the still-empty colour weights.
            LevelEditor.Instance.pieceWeights.Load(new Dictionary<string, float>(), colorWeights);
        }

        public string GetLevelId() {
            return levelIdField.text;
        }

        void OnCreateLevelButtonClicked() {
            // The piece grid is hidden before the level grid is created at the typed width and
            // height.
            LevelEditor.Instance.pieceEditor.SetViewActive(false);
            LevelEditor.Instance.CreateLevelEditor(int.Parse(levelWidthField.text), int.Parse(levelHeightField.text));
        }

        /// <summary>
        /// A new colour starts at weight 0; adding one that is listed already keeps its weight.
        /// </summary>
        void OnAddColorButtonClicked() {
            int color = int.Parse(colorField.text);
            if(!colorWeights.ContainsKey(color)) colorWeights.Add(color, 0);
            ShowColorWeights();
        }

        /// <summary>
        /// Only the dictionary is updated; the list is not rebuilt.
        /// </summary>
        void OnColorWeightChanged(int color, float weight) {
            colorWeights[color] = weight;
        }

        void OnColorRemoved(int color) {
            colorWeights.Remove(color);
            ShowColorWeights();
        }

        private void ShowColorWeights() {
            // The keys are copied to a list so each row index maps to one colour. Example: weights
            // {3: 0.5, 7: 0} give two rows, and row 1 shows colour 7 with weight 0.
            List<int> colors = colorWeights.Keys.ToList();
            colorWeightList.CreateList(colors.Count,
                (i, o) => {
                    o.GetComponent<ColorWeightListItem>().Show(colors[i], colorWeights[colors[i]], OnColorWeightChanged, OnColorRemoved);
                },
                o => {
                    // Hide runs on each old row before ListController destroys it.
                    o.GetComponent<ColorWeightListItem>().Hide();
                });
        }
    }
}
