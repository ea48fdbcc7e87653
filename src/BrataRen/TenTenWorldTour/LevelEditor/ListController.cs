using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// Builds a list by cloning an item template (kept inactive) under this object's transform.
    /// </summary>
    public class ListController : MonoBehaviour {
        [SerializeField]
        private GameObject itemPrefab;

        private List<GameObject> items = new List<GameObject>();

        /// <summary>
        /// Replaces the current items; onDestroy runs for each old item, onCreate for each new one.
        /// </summary>
        public void CreateList(int count, Action<int, GameObject> onCreate, Action<GameObject> onDestroy) {
            ClearList(onDestroy);

            for(int i = 0; i < count; i++) {
                GameObject item = Instantiate(itemPrefab, transform);
                item.name = itemPrefab.name + i;
                item.SetActive(true);
                items.Add(item);
                onCreate(i, item);
            }
        }

        public void ClearList(Action<GameObject> onDestroy) {
            foreach(GameObject item in items) {
                if(onDestroy != null) onDestroy(item);
                Destroy(item);
            }
            items.Clear();
        }
    }
}
