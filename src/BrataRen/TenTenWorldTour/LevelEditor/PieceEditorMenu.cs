using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Opens the piece grid at the typed size and hides the level grid.
    /// </summary>
    public class PieceEditorMenu : Menu {
        public InputField widthField;
        public InputField heightField;
        public Button createButton;

        void Start() {
            createButton.onClick.AddListener(OnCreateButtonClicked);
        }

        void OnCreateButtonClicked() {
            LevelEditor.Instance.levelEditor.SetViewActive(false);
            LevelEditor.Instance.CreatePieceEditor(int.Parse(widthField.text), int.Parse(heightField.text));
        }
    }
}
