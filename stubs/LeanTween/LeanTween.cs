// working replacement of LeanTween: time-stepped tweens advanced each frame by a hidden runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeInOutQuad
}

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static LeanTweenRunner runner;
    private static int lastId;

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        LTDescr tween = Add(gameObject, time);
        tween.apply = t =>
        {
            if (tween.onUpdate != null)
            {
                tween.onUpdate(from + (to - from) * t);
            }
        };
        return tween;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
    }

    // Scales the local scale from its value when the tween starts.
    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        LTDescr tween = Add(rectTrans.gameObject, time);
        Vector3 from = Vector3.zero;
        tween.begin = () => from = rectTrans.localScale;
        tween.apply = t => rectTrans.localScale = from + (to - from) * t;
        return tween;
    }

    // Moves the anchored position from its value when the tween starts.
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        LTDescr tween = Add(rectTrans.gameObject, time);
        Vector3 from = Vector3.zero;
        tween.begin = () => from = rectTrans.anchoredPosition3D;
        tween.apply = t => rectTrans.anchoredPosition3D = from + (to - from) * t;
        return tween;
    }

    // Moves the world y from its value when the tween starts.
    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        LTDescr tween = Add(gameObject, time);
        Transform trans = gameObject.transform;
        float from = 0f;
        tween.begin = () => from = trans.position.y;
        tween.apply = t =>
        {
            Vector3 position = trans.position;
            position.y = from + (to - from) * t;
            trans.position = position;
        };
        return tween;
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(null, delayTime).setOnComplete(callback);
    }

    // Stops the tween without calling its onComplete; an unknown or finished id is ignored.
    public static void cancel(int uniqueId)
    {
        foreach (LTDescr tween in tweens)
        {
            if (tween.id == uniqueId)
            {
                tween.done = true;
            }
        }
    }

    // Stops every tween on this object without calling onComplete.
    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens)
        {
            if (tween.hasTarget && tween.target == gameObject)
            {
                tween.done = true;
            }
        }
    }

    private static LTDescr Add(GameObject target, float time)
    {
        if (runner == null)
        {
            // First use, or the runner went with the scene (Host.Reset): its tweens go too.
            tweens.Clear();
            GameObject holder = new GameObject("~LeanTween");
            runner = holder.AddComponent<LeanTweenRunner>();
        }
        LTDescr tween = new LTDescr { id = ++lastId, target = target, hasTarget = target != null, time = time };
        tweens.Add(tween);
        return tween;
    }

    // One step of every tween: those added during the step wait for the next frame.
    internal static void Step()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.done)
            {
                continue;
            }
            if (tween.hasTarget && tween.target == null)
            {
                // The object went away: the tween ends silently, as it would in Unity.
                tween.done = true;
                continue;
            }
            tween.passed += tween.useUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (tween.begin != null)
            {
                tween.begin();
                tween.begin = null;
            }
            bool finished = tween.passed >= tween.time - 1e-5;
            float ratio = finished ? 1f : (float)(tween.passed / tween.time);
            if (tween.apply != null)
            {
                tween.apply(Ease(tween.ease, ratio));
            }
            if (finished && !tween.done)
            {
                tween.done = true;
                if (tween.onComplete != null)
                {
                    tween.onComplete();
                }
            }
        }
        tweens.RemoveAll(tween => tween.done);
    }

    private static float Ease(LeanTweenType type, float p)
    {
        switch (type)
        {
            case LeanTweenType.easeInOutQuad: return Easing.Interpolate(p, Easing.Functions.QuadraticEaseInOut);
            default: return p;
        }
    }
}

// The hidden object's behaviour that drives LeanTween from the frame loop.
internal class LeanTweenRunner : MonoBehaviour
{
    void Update()
    {
        LeanTween.Step();
    }
}
