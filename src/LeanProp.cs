/*
 * Property choices: world and local position, single world or local axes, scale and color.
 */
using UnityEngine;

public enum LeanProp
{
    position, localPosition, x, y, z, localX, localY, localZ, scale, color
}
