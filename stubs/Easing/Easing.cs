// working replacement of the Easing helper: the easing curves (Penner-style formulas) the animation systems and LeanTween use.
using System;
using UnityEngine;

public static class Easing
{
    public enum Functions
    {
        Linear,
        QuadraticEaseIn,
        QuadraticEaseInOut,
        QuarticEaseOut,
        BackEaseIn,
        BackEaseOut
    }

    // Overshoot of the back curves (about 10 percent).
    private const float BackOvershoot = 1.70158f;

    // p runs from 0 to 1; the result is the eased fraction (back curves leave 0..1 on the way).
    public static float Interpolate(float p, Functions function)
    {
        switch (function)
        {
            case Functions.QuadraticEaseIn:
                return p * p;
            case Functions.QuadraticEaseInOut:
                return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
            case Functions.QuarticEaseOut:
            {
                float q = 1f - p;
                return 1f - q * q * q * q;
            }
            case Functions.BackEaseIn:
                return p * p * ((BackOvershoot + 1f) * p - BackOvershoot);
            case Functions.BackEaseOut:
            {
                float q = p - 1f;
                return 1f + q * q * ((BackOvershoot + 1f) * q + BackOvershoot);
            }
            default:
                return p;
        }
    }

    // The point between start and end after current of duration seconds; past the end (or with no
    // duration) it is end.
    public static Vector3 Vector3Tween(Vector3 start, Vector3 end, float current, float duration, Functions function)
    {
        float p = duration > 0f ? Math.Min(Math.Max(current / duration, 0f), 1f) : 1f;
        return start + (end - start) * Interpolate(p, function);
    }
}
