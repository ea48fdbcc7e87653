using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Opens the piece grid at the typed size and hides the level grid.
    /// </summary>
    public class PieceEditorMenu : Menu {
        public InputField pieceWidthField;
        public InputField pieceHeightField;
        public Button createPieceButton;

        void Start() {
            createPieceButton.onClick.AddListener(OnCreatePieceButtonClicked);
        }

        void OnCreatePieceButtonClicked() {
            LevelEditor.Instance.levelEditor.SetViewActive(false);
            LevelEditor.Instance.CreatePieceEditor(int.Parse(pieceWidthField.text), int.Parse(pieceHeightField.text));
        }
    }
}
