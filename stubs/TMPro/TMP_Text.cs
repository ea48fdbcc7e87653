// stand-in for TextMesh Pro: text components keep their text and settings.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { Center = 514 }

    public class TMP_FontAsset : ScriptableObject
    {
    }

    public abstract class TMP_Text : Graphic
    {
        public virtual string text { get; set; } = "";

        public bool enableWordWrapping { get; set; } = true;
        public bool enableKerning { get; set; } = true;
        public float fontSize { get; set; } = 36f;
        public TextAlignmentOptions alignment { get; set; }
        public TMP_FontAsset font { get; set; }
        /// <summary>
        /// Only stores the value; TextMesh Pro's getter makes an instance material.
        /// </summary>
        public virtual Material fontMaterial { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
