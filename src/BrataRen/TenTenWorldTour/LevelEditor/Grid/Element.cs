/*
 * Describes one placeable editor item: its category, id and sprite path.
 */
using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor.Grid {
    public class Element {
        public string category;
        public string id;
        public string visual;
    }
}
