using System;
using System.Globalization;
using UnityEngine;
using BrataRen.Framework.Util;

/// <summary>
/// Small helpers: calls delayed on the frame loop, and hex colours.
/// </summary>
public static class Util
{
    public static void CallFrameDelayed(int frames, Action action)
    {
        DelayedCallHost host = DelayedCallHost.Instance;
        host.StartCoroutine(host.CallAfterFrames(frames, action));
    }

    /// <summary>
    /// Waits in scaled game time.
    /// </summary>
    public static void CallTimeDelayed(float seconds, Action action)
    {
        DelayedCallHost host = DelayedCallHost.Instance;
        host.StartCoroutine(host.CallAfterSeconds(seconds, action));
    }

    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; anything else throws.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        if (hex.StartsWith("#"))
        {
            hex = hex.Substring(1);
        }
        if (hex.Length != 6 && hex.Length != 8)
        {
            throw new FormatException("Not a hex colour: " + hex);
        }
        float r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
        float g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
        float b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
        float a = hex.Length == 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
        return new Color(r, g, b, a);
    }
}
