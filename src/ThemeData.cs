/*
 * Theme asset with an icon, background, popup and tile colors, and indexed piece colors with
 * labels.
 */
using UnityEngine;

[CreateAssetMenu]
public class ThemeData : ScriptableObject {

	public Sprite icon;
    
    public Color backgroundColor;
    public Color popupBackgroundColor;
    public Color tileColor;

    public ColorData[] pieceColors;
}

[System.Serializable]
public class ColorData
{
    public Color color;
    public string colorText;
}
