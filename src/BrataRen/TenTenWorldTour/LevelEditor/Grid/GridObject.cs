/*
 * One placed object: its cell, element id, scene block and color number.
 */
using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor.Grid {
    public class GridObject {
        public IntVector2 position;
        public string id;
        public GameObject sceneObject;
        public int color;
    }
}
