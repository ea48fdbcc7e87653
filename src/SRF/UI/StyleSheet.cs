/*
 * A ScriptableObject that stores styles in two parallel serialized lists, _keys and _styles,
 * matched by index, with an optional Parent sheet that supplies keys missing here. Style holds one
 * sprite and four state colors, and Copy builds a new Style through CopyFrom.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SRF.UI
{
    [System.Serializable]
    public class StyleSheet : ScriptableObject
    {
        [SerializeField] 
        public StyleSheet Parent;

        [SerializeField] 
        List<string> _keys = new List<string>();

        [SerializeField]
        List<Style> _styles = new List<Style>();

        public Style GetStyle(string key, bool searchParent = true)
        {
            // IndexOf returns the first match, so a duplicate key hides later entries; _styles
            // needs an element at every index used in _keys, or the indexer throws.
            int indexOf = _keys.IndexOf(key);
            if (indexOf < 0)
            {
                if (searchParent && Parent != null)
                {
                    // The recursive call uses the default searchParent of true, so the lookup
                    // continues up the whole Parent chain.
                    return Parent.GetStyle(key);
                }
                else
                {
                    return null;
                }
            }

            return _styles[indexOf];
        }
    }

    [System.Serializable]
    public class Style
    {
        public Sprite Image;

        public Color ActiveColor = Color.white;
        public Color DisabledColor = Color.white;
        public Color HoverColor = Color.white;
        public Color NormalColor = Color.white;
        /// <summary>
        /// Copies the style
        /// </summary>
        public Style Copy()
        {
            var result = new Style();
            result.CopyFrom(this);
            return result;
        }

        public void CopyFrom(Style style)
        {
            // The Sprite is copied as a reference, while Color is a struct, so the four colors are
            // copied as values.
            this.Image = style.Image;
            this.NormalColor = style.NormalColor;
            this.HoverColor = style.HoverColor;
            this.ActiveColor = style.ActiveColor;
            this.DisabledColor = style.DisabledColor;
        }
    }
}
