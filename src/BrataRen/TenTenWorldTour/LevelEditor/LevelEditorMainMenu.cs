/*
 * Main menu with two buttons, each toggling its editor menu through the UI manager: shown if
 * hidden, hidden if shown.
 */
using BrataRen.TenTenWorldTour.LevelEditor.Stats;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    public class LevelEditorMainMenu : Menu {
        public Button levelEditorButton;
        public Button pieceEditorButton;

        void Start() {
            levelEditorButton.onClick.AddListener(OnLevelEditorButtonClicked);
            pieceEditorButton.onClick.AddListener(OnPieceEditorButtonClicked);
        }

        void OnPieceEditorButtonClicked() {
            // IsMenuActive decides the direction, so the two menus open and close independently.
            if(manager.IsMenuActive<PieceEditorMenu>()) {
                manager.Hide<PieceEditorMenu>();
            } else {
                manager.Show<PieceEditorMenu>();
            }
        }

        void OnLevelEditorButtonClicked() {
            if(manager.IsMenuActive<LevelEditorMenu>()) {
                manager.Hide<LevelEditorMenu>();
            } else {
                manager.Show<LevelEditorMenu>();
            }
        }
    }
}
