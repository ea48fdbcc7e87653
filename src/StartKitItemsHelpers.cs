/*
 * Provides a marker attribute for bitmask enum fields and generic flag helpers. The helpers box
 * the enum to int, so they expect int-backed enums.
 */
using UnityEngine;

public class EnumFlagsAttribute : PropertyAttribute
{

}

public static class FlagsHelper
{
    public static bool HasFlag<T>(T flags, T flag) where T : struct
    {
        int flagsValue = (int)(object)flags;
        int flagValue = (int)(object)flag;

        // Any overlap counts as set. Example: flags Fade|Slide tested against Scale|Slide returns
        // true.
        return (flagsValue & flagValue) != 0;
    }

    public static void AddFlag<T>(ref T flags, T flag) where T : struct
    {
        int flagsValue = (int)(object)flags;
        int flagValue = (int)(object)flag;

        flags = (T)(object)(flagsValue | flagValue);
    }

    public static void RemoveFlag<T>(ref T flags, T flag) where T : struct
    {
        int flagsValue = (int)(object)flags;
        int flagValue = (int)(object)flag;

        flags = (T)(object)(flagsValue & (~flagValue));
    }
}
