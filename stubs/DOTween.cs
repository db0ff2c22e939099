// Stands in for DOTween: tweens and sequences that run as the engine's coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum Ease
{
    OutQuad,
    OutQuart,
    OutExpo
}

public enum UpdateType
{
    Fixed
}

public class Tween
{
    internal readonly IEnumerator routine;
    bool unscaled;
    Ease ease;

    internal Tween(Action begin, Action<float> step, float duration)
    {
        routine = Run(begin, step, duration);
        Engine.Start(routine);
    }

    public Tween SetEase(Ease ease)
    {
        this.ease = ease;
        return this;
    }

    public Tween SetUpdate(object update)
    {
        // UpdateType.Fixed is accepted but changes nothing in this stub, whereas DOTween runs such
        // tweens in the fixed update; only a plain true makes the tween use unscaled time.
        unscaled = update is true;
        return this;
    }

    IEnumerator Run(Action begin, Action<float> step, float duration)
    {
        yield return null;
        begin();
        for (float time = 0; time < duration;)
        {
            time = Math.Min(duration, time + (unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
            float t = time / duration;
            step(ease == Ease.OutExpo ? (t == 1 ? 1 : 1 - MathF.Pow(2, -10 * t)) : 1 - MathF.Pow(1 - t, ease == Ease.OutQuad ? 2 : 4));
            yield return null;
        }
    }
}

public class Sequence
{
    readonly List<IEnumerator> steps = new();

    internal Sequence() { Engine.Start(Run()); }

    public void AppendInterval(float interval) { Append(DOTween.To(x => { }, 0, 0, interval)); }

    public void Append(Tween tween)
    {
        Engine.routines.Remove(tween.routine);
        steps.Add(tween.routine);
    }

    public void AppendCallback(Action callback) { Append(new Tween(callback, t => { }, 0)); }

    IEnumerator Run()
    {
        yield return null;
        foreach (IEnumerator step in steps)
        {
            while (step.MoveNext())
            {
                yield return null;
            }
        }
    }
}

public static class DOTween
{
    public static Tween To(Action<float> setter, float startValue, float endValue, float duration)
    {
        return new Tween(() => { }, t => setter(startValue + (endValue - startValue) * t), duration);
    }

    public static Sequence Sequence() { return new Sequence(); }
}

public static class ShortcutExtensions
{
    public static Tween DOMove(this Transform target, Vector2 endValue, float duration)
    {
        Vector2 from = default;
        return new Tween(() => from = target.position, t => target.position = new Vector2(from.x + (endValue.x - from.x) * t, from.y + (endValue.y - from.y) * t), duration);
    }

    public static Tween DOMoveY(this Transform target, float endValue, float duration)
    {
        float from = 0;
        return new Tween(() => from = target.position.y, t => target.position = target.position with { y = from + (endValue - from) * t }, duration);
    }
}
