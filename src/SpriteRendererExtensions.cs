/*
 * Changes only a sprite renderer's alpha: it copies the Color struct, edits the copy and assigns
 * it back.
 */
using UnityEngine;

public static class SpriteRendererExtensions
{
    public static void SetAlpha(this SpriteRenderer spriteRenderer, float alpha)
    {
        Color color = spriteRenderer.color;
        color.a = alpha;
        spriteRenderer.color = color;
    }
}
