// working replacement of LeanTween: one running tween and its chained settings.
using System;

public class LTDescr
{
    /// <summary>
    /// Here a counter that only grows; LeanTween packs a reused slot index with a reuse count.
    /// </summary>
    public int id;
    internal UnityEngine.GameObject target;
    internal bool hasTarget;
    internal float time;
    internal double passed;
    internal bool done, useUnscaledTime;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action begin, onComplete;
    internal Action<float> apply, onUpdate;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        useUnscaledTime = useUnScaledTime;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }
}
