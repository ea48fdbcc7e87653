/*
 * Keeps the most recently awakened instance in Instance. Create builds a TextMeshProUGUI object,
 * tweens its Y with LeanTween, and on completion optionally destroys the object before calling
 * onComplete.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows a short text at a position; it rises by distance over duration and is then removed.
/// </summary>
public class FloatingText : MonoBehaviour
{
    public static FloatingText Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void Create(string text, Transform parent, Vector3 position, float duration, int distance, float scale,
        Action onComplete, Color color, int fontSize, TextAlignmentOptions alignment, TMP_FontAsset font,
        Material fontMaterial, bool ignoreTimeScale, bool moveUp, bool destroyOnComplete)
    {
        GameObject textObject = new GameObject("FloatingText");
        // With no parent the text goes under this object; position is set after parenting, so it
        // is a world-space position.
        textObject.transform.SetParent(parent != null ? parent : transform);
        textObject.transform.position = position;
        textObject.transform.localScale = Vector3.one * scale;
        TextMeshProUGUI label = textObject.AddComponent<TextMeshProUGUI>();
        label.text = text;
        label.color = color;
        label.fontSize = fontSize;
        label.alignment = alignment;
        if (font != null)
        {
            label.font = font;
            label.fontMaterial = fontMaterial;
        }
        // With moveUp false the tween targets the current Y and only delays completion; with
        // moveUp true, e.g. y 100 and distance 50 end at 150.
        float endY = moveUp ? position.y + distance : position.y;
        LeanTween.moveY(textObject, endY, duration).setIgnoreTimeScale(ignoreTimeScale).setOnComplete(() =>
        {
            if (destroyOnComplete)
            {
                Destroy(textObject);
            }
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
}
