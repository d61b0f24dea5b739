// Stand-in for DOTween: tweens and sequences, run by a hidden MonoBehaviour in the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum UpdateType { Normal, Fixed }
public enum LoopType { Restart, Yoyo }

public class Tween {
    internal float duration, time;
    internal UpdateType updateType;
    int loops = 1;
    LoopType loopType;
    Func<Action<float>> begin; // reads the start value at the first run, gives the setter
    Action<float> set;

    internal Tween(float duration, Func<Action<float>> begin) {
        this.duration = duration;
        this.begin = begin;
        DOTween.Runner().tweens.Add(this);
    }

    public void SetUpdate(UpdateType updateType) { this.updateType = updateType; }
    public void SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; }

    internal virtual void Goto(float position) {
        set ??= begin();
        set(position / duration);
    }

    internal bool Step(float deltaTime) {
        time += deltaTime;
        bool done = loops > 0 && time >= duration * loops;
        int loop = done ? 0 : (int)(time / duration);
        float position = done ? duration : time - loop * duration;
        Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - position : position);
        return done;
    }
}

public class Sequence : Tween {
    List<Tween> tweens = new();

    internal Sequence() : base(0, null) { }

    public void Append(Tween tween) {
        DOTween.Runner().tweens.Remove(tween);
        tweens.Add(tween);
        duration += tween.duration;
    }

    internal override void Goto(float position) {
        float start = 0;
        foreach (Tween tween in tweens) {
            if (position >= start) tween.Goto(Math.Min(position - start, tween.duration));
            start += tween.duration;
        }
    }
}

public static class DOTween {
    public static Sequence Sequence() => new Sequence();

    internal static DOTweenComponent Runner() {
        GameObject go = GameObject.Find("[DOTween]") ?? new GameObject("[DOTween]");
        return go.GetComponent<DOTweenComponent>() ?? go.AddComponent<DOTweenComponent>();
    }
}

public class DOTweenComponent : MonoBehaviour {
    internal List<Tween> tweens = new();
    void Update() { Run(UpdateType.Normal); }
    void FixedUpdate() { Run(UpdateType.Fixed); }
    void Run(UpdateType type) { tweens.RemoveAll(t => t.updateType == type && t.Step(Time.deltaTime)); }
}

public static class ShortcutExtensions {
    public static Tween DOMove(this Transform target, Vector3 to, float duration) {
        // Moves at a constant rate here; real DOTween eases with OutQuad unless another ease is
        // set.
        return new Tween(duration, () => { Vector3 from = target.position; return t => target.position = from + (to - from) * t; });
    }

    public static Tween DOLookAt(this Transform target, Vector3 point, float duration) {
        return new Tween(duration, () => {
            // Turns only around the vertical axis here; the real DOLookAt turns on all axes unless
            // given an axis constraint.
            float from = target.yaw, to = MathF.Atan2(point.x - target.position.x, point.z - target.position.z) * 180 / MathF.PI;
            return t => target.yaw = from + (to - from) * t;
        });
    }

    public static Tween DOColor(this Light target, Color to, float duration) {
        return new Tween(duration, () => {
            Color from = target.color;
            return t => target.color = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t);
        });
    }
}
