using UnityEngine;
using System;
using UnityEngine.UI;

namespace BrataRen.TenTenWorldTour.LevelEditor {
    /// <summary>
    /// List row for one color weight. Each Show call adds listeners, so Hide must run before the
    /// row is reused.
    /// </summary>
    public class ColorWeightListItem : MonoBehaviour {
        public Text id;
        public InputField weight;
        public Button removeButton;

        public void Show(int id, float weight, Action<int, float> onWeightValueChanged, Action<int> onRemoved) {
            this.id.text = id.ToString();
            this.weight.text = weight.ToString();
            this.weight.onValueChanged.AddListener(
                (s) => {
                    // Text that does not parse yet, such as an empty string or a lone minus sign,
                    // leaves the weight as it was.
                    float value;
                    if (float.TryParse(s, out value)) onWeightValueChanged(id, value);
                }
            );

            this.removeButton.onClick.AddListener(
                () => {
                    onRemoved(id);
                }
            );
        }

        public void Hide() {
            this.weight.onValueChanged.RemoveAllListeners();
            this.removeButton.onClick.RemoveAllListeners();
        }
    }
}
