// Working replacement for DOTween (not DOTween's code), written from the game's calls: tweens that
// really change their targets, one step a frame from the engine's loop.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only four of DOTween's ease types exist here, and each SetEase call picks one of these four
    /// curves; other DOTween eases, such as InOutSine, are not defined in this stub.
    /// </summary>
    public enum Ease { OutQuad, Linear, OutBack, OutExpo }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public struct Color2
    {
        public Color ca, cb;
        public Color2(Color ca, Color cb) { this.ca = ca; this.cb = cb; }
    }

    public abstract class Tween
    {
        internal float duration, delay, elapsed, waited, overshoot = 1.70158f;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, started, paused, killed, completed;
        internal TweenCallback onComplete;

        /// <summary>Reads the start value; a null or destroyed target throws here or in Apply.</summary>
        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal void Step(float dt)
        {
            if (paused) return;
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay) return;
                dt = waited - delay;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            if (duration <= 0)
            {
                Finish();
                return;
            }
            elapsed += dt;
            while (elapsed >= duration)
            {
                loopsDone++;
                if (loops >= 0 && loopsDone >= loops)
                {
                    Finish();
                    return;
                }
                elapsed -= duration;
                if (loopType == LoopType.Restart) Apply(0);
            }
            float p = elapsed / duration;
            if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) p = 1 - p;
            Apply(Eased(p));
        }

        void Finish()
        {
            Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
            completed = killed = true;
            onComplete?.Invoke();
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((overshoot + 1) * t + overshoot) + 1;
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return -t * (t - 2);
            }
        }

        /// <summary>Stops the tween; with complete, it first jumps to the end and completes.</summary>
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete)
            {
                if (!started)
                {
                    started = true;
                    Begin();
                }
                loopsDone = loops - 1;
                Finish();
            }
            killed = true;
        }

        /// <summary>
        /// Pause here returns nothing, where DOTween's Pause returns the tween for chaining;
        /// nothing in this stub resumes a paused tween, so it holds its value until it is killed.
        /// </summary>
        public void Pause() => paused = true;

        public CustomYieldInstruction WaitForCompletion() => new WaitForCompletionInstruction(this);

        sealed class WaitForCompletionInstruction : CustomYieldInstruction
        {
            readonly Tween tween;
            public WaitForCompletionInstruction(Tween tween) { this.tween = tween; }
            public override bool keepWaiting => !tween.killed;
        }
    }

    public abstract class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.overshoot = overshoot; return t; }
        /// <summary>loops -1 repeats forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType type) where T : Tween { t.loops = loops; t.loopType = type; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>true runs the tween on unscaled time, so it goes on while timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            TweenManager.Add(new TweenerCore<float>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
    }

    public static class ShortcutExtensions
    {
        /// <summary>Stops every tween of this target and gives how many it stopped.</summary>
        public static int DOKill(this Component target) => TweenManager.Kill(target);

        static Tweener Vector(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration) =>
            TweenManager.Add(new TweenerCore<Vector3>(target, get, set, end, duration, (a, b, t) => a + (b - a) * t));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            Vector(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Vector(target, () => target.position, v => target.position = v, endValue, duration);

        /// <summary>
        /// The snapping argument is ignored here: DOTween rounds the moved values to whole numbers
        /// when it is true, while this stub always moves the position smoothly.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            TweenManager.Add(new TweenerCore<float>(target, () => target.localPosition.x,
                x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue, duration, (a, b, t) => a + (b - a) * t));

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            TweenManager.Add(new TweenerCore<float>(target, () => target.localPosition.y,
                y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration, (a, b, t) => a + (b - a) * t));

        /// <summary>Fast turns the short way on each axis; FastBeyond360 turns the whole angle.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            TweenManager.Add(new TweenerCore<Vector3>(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v),
                endValue, duration, (a, b, t) =>
                {
                    Vector3 d = b - a;
                    if (mode == RotateMode.Fast) d = new Vector3(Short(d.x), Short(d.y), Short(d.z));
                    return a + d * t;
                }));

        static float Short(float d)
        {
            d %= 360;
            if (d > 180) d -= 360;
            if (d < -180) d += 360;
            return d;
        }

        /// <summary>Moves by a relative amount, adding only its own change so other tweens blend in.</summary>
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            Vector3 applied = Vector3.zero;
            return TweenManager.Add(new TweenerCore<Vector3>(target, () => Vector3.zero, v =>
            {
                target.localPosition += v - applied;
                applied = v;
            }, byValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration) =>
            TweenManager.Add(new TweenerCore<Color>(target, () => target.color, c => target.color = c, endValue, duration, Color.Lerp));

        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration) =>
            TweenManager.Add(new TweenerCore<Color2>(target, () => startValue, c =>
            {
                target.startColor = c.ca;
                target.endColor = c.cb;
            }, endValue, duration, (a, b, t) => new Color2(Color.Lerp(a.ca, b.ca, t), Color.Lerp(a.cb, b.cb, t))));
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            TweenManager.Add(new TweenerCore<float>(target, () => target.color.a,
                a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, (a, b, t) => a + (b - a) * t));
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            TweenManager.Add(new TweenerCore<Vector3>(target, () => target.anchoredPosition, v => target.anchoredPosition = v,
                endValue, duration, (a, b, t) => a + (b - a) * t));

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            TweenManager.Add(new TweenerCore<float>(target, () => target.color.a,
                a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, (a, b, t) => a + (b - a) * t));

        /// <summary>Types the new text in over the old one, a character at a time.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration) =>
            TweenManager.Add(new TweenerCore<string>(target, () => target.text, s => target.text = s, endValue, duration, (a, b, t) =>
            {
                int n = (int)Math.Round(b.Length * t);
                return b.Substring(0, n) + (n < a.Length ? a.Substring(n) : "");
            }));
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public sealed class TweenerCore<T> : Tweener, ITargeted
    {
        readonly UnityEngine.Object target;
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly T endValue;
        readonly Func<T, T, float, T> lerp;
        T startValue;

        internal TweenerCore(UnityEngine.Object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        /// <summary>A target that the engine has destroyed counts as gone.</summary>
        bool ITargeted.Gone => target is not null && target == null;
        UnityEngine.Object ITargeted.Target => target;

        internal override void Begin() => startValue = getter();
        internal override void Apply(float t) => setter(lerp(startValue, endValue, t));
    }

    /// <summary>
    /// Advances every tween once a frame from the engine's loop, on scaled or unscaled time. A tween
    /// that throws (safe mode: a null or destroyed target) is killed alone.
    /// </summary>
    public sealed class TweenManager : MonoBehaviour
    {
        static TweenManager instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Tweener t)
        {
            if (instance == null)
            {
                tweens.Clear();
                instance = new GameObject("[DOTween]").AddComponent<TweenManager>();
            }
            tweens.Add(t);
            return t;
        }

        internal static int Kill(UnityEngine.Object target)
        {
            int n = 0;
            foreach (var t in tweens)
            {
                if (t.killed || !(t is ITargeted g) || !ReferenceEquals(g.Target, target)) continue;
                t.Kill();
                n++;
            }
            return n;
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t is ITargeted g && g.Gone) { t.killed = true; continue; }
                try { t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e)
                {
                    // A callback's own fault is shown; a target that is gone ends its tween quietly.
                    if (t.completed) Debug.LogException(e);
                    t.killed = true;
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    interface ITargeted
    {
        bool Gone { get; }
        UnityEngine.Object Target { get; }
    }
}
