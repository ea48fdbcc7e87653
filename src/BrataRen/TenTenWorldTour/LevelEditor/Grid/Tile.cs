/*
 * Sits on each tile object to tell a raycast hit its cell.
 */
using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor.Grid {
    public class Tile : MonoBehaviour {
        public IntVector2 position;
    }
}
