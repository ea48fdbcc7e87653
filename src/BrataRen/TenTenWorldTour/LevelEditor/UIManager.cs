using System.Linq;
using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Shows and hides the editor menus among its children, inactive ones included, which are
    /// collected in Awake.
    /// </summary>
    public class UIManager : MonoBehaviour {
        private Menu[] menus;

        void Awake() {
            menus = GetComponentsInChildren<Menu>(true);
            foreach(Menu menu in menus) {
                menu.Initialize(this);
            }
        }

        public void Show<T>() where T : Menu {
            Get<T>().Show();
        }

        public void Hide<T>() where T : Menu {
            Get<T>().Hide();
        }

        public bool IsMenuActive<T>() where T : Menu {
            return Get<T>().gameObject.activeSelf;
        }

        private T Get<T>() where T : Menu {
            return menus.OfType<T>().First();
        }
    }
}
