using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Base of the editor menus that UIManager finds among its children. Showing and hiding a menu
    /// activates and deactivates its GameObject.
    /// </summary>
    public abstract class Menu : MonoBehaviour {
        protected UIManager manager;

        public void Initialize(UIManager manager) {
            this.manager = manager;
        }

        public void Show() {
            gameObject.SetActive(true);
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}

// LevelEditorMainMenu.cs imports this namespace; none of the editor's types live in it.
namespace BrataRen.TenTenWorldTour.LevelEditor.Stats {
}
