// A small working replacement for the DOTween calls that the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public enum LogBehaviour { ErrorsOnly }

public enum LoopType { Restart, Yoyo }

public static class DOTween
{
    internal static DOTweenRunner runner;

    // Nothing to set up here.
    public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

    public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        => Play(new Tweener { getter = getter, setter = setter, endValue = endValue, duration = duration });

    public static Sequence Sequence() => Play(new Sequence());

    static T Play<T>(T tween) where T : Tween
    {
        if (!GameObject.sceneObjects.Contains(runner?.gameObject)) {
            runner = new GameObject("DOTween").AddComponent<DOTweenRunner>();
        }
        runner.playing.Add(tween);
        return tween;
    }
}

class DOTweenRunner : MonoBehaviour
{
    internal List<Tween> playing = new List<Tween>();

    void Update()
    {
        playing.RemoveAll(tween => tween.Advance(Time.deltaTime));
    }
}

public abstract class Tween
{
    internal float duration, elapsed;
    internal int loops = 1;
    internal LoopType loopType;
    internal bool relative, started;
    Action onComplete;

    internal abstract void Goto(float time);

    /// <summary>
    /// Unlike real DOTween, whose Duration() counts all loops by default, this stub returns one
    /// loop's length.
    /// </summary>
    public float Duration() => duration;

    public Tween SetLoops(int loops, LoopType loopType) => With(() => (this.loops, this.loopType) = (loops, loopType));

    public Tween SetRelative() => With(() => relative = true);

    public Tween OnComplete(Action action) => With(() => onComplete = action);

    Tween With(Action setting)
    {
        setting();
        return this;
    }

    internal bool Advance(float deltaTime)
    {
        elapsed += deltaTime;
        bool complete = loops >= 0 && elapsed >= loops * duration;
        int loop = complete ? loops - 1 : (int)(elapsed / duration);
        float time = complete ? duration : elapsed - loop * duration;
        Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - time : time);
        if (complete) {
            onComplete?.Invoke();
        }
        return complete;
    }
}

public class Tweener : Tween
{
    internal Func<Vector3> getter;
    internal Action<Vector3> setter;
    internal Vector3 startValue, endValue;

    internal override void Goto(float time)
    {
        if (!started) {
            started = true;
            startValue = getter();
            endValue = relative ? startValue + endValue : endValue;
        }
        // This stub moves linearly in time, whereas real DOTween eases with its default OutQuad
        // unless SetEase is called.
        setter(startValue * (1 - time / duration) + endValue * (time / duration));
    }
}

public class Sequence : Tween
{
    List<(float at, Tween tween)> steps = new List<(float, Tween)>();
    float lastAppendedAt;

    public Sequence Append(Tween tween) => Insert(lastAppendedAt = duration, tween);

    public Sequence Join(Tween tween) => Insert(lastAppendedAt, tween);

    public Sequence Insert(float atPosition, Tween tween)
    {
        DOTween.runner.playing.Remove(tween);
        steps.Add((atPosition, tween));
        duration = Math.Max(duration, atPosition + tween.duration);
        return this;
    }

    // A started step goes back to its start on a backward pass.
    internal override void Goto(float time)
    {
        foreach ((float at, Tween tween) in steps.Where(step => time >= step.at || step.tween.started)) {
            tween.Goto(Math.Clamp(time - at, 0, tween.duration));
        }
    }
}

public static class ShortcutExtensions
{
    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        => DOTween.To(() => target.position, value => target.position = value, endValue, duration);

    public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        => DOTween.To(() => target.eulerAngles, value => target.eulerAngles = value, endValue, duration);

    public static Tweener DOScale(this Transform target, float endValue, float duration)
        => DOTween.To(() => target.localScale, value => target.localScale = value, new Vector3(endValue, endValue, endValue), duration);

    public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        => DOTween.To(() => target.position, value => target.position.x = value.x, new Vector3(endValue, 0, 0), duration);

    public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        => DOTween.To(() => target.position, value => target.position.y = value.y, new Vector3(0, endValue, 0), duration);

    public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        => DOTween.To(() => target.localScale, value => target.localScale.y = value.y, new Vector3(0, endValue, 0), duration);

    public static Tweener DOFade(this Image target, float endValue, float duration)
        => DOTween.To(() => new Vector3(target.color.a, 0, 0), value => target.color.a = value.x, new Vector3(endValue, 0, 0), duration);
}
