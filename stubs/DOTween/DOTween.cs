// Stand-in for the DOTween tween library (not available here): tweens that a hidden runner advances each frame with Time.deltaTime, with the eases, delays, loops and callbacks the game uses.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween itself has many more eases and also LoopType.Incremental; here only these are
    /// defined, and Evaluate treats any ease but Linear and OutQuad as OutBounce.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBounce }
    public enum LoopType { Restart, Yoyo }

    public class Tweener
    {
        internal Object target;
        internal bool hasTarget, started, killed;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad; // DOTween's default ease
        internal TweenCallback onStart, onUpdate, onComplete;
        internal Action startup;
        internal Action<float> apply;

        // Advances by dt; returns false once the tween is over (completed, killed or its target destroyed).
        internal bool Step(float dt)
        {
            if (killed || hasTarget && target == null) return false;
            if (delay > 0) { delay -= dt; if (delay > 0) return true; dt = -delay; delay = 0; }
            try
            {
                if (!started) { started = true; startup(); onStart?.Invoke(); }
                elapsed += dt;
                int total = loops < 0 ? int.MaxValue : Math.Max(loops, 1);
                bool done = duration <= 0 || elapsed >= duration * total;
                float t = done ? duration * total : elapsed;
                int loop = duration <= 0 ? total - 1 : Math.Min((int)(t / duration), total - 1);
                float frac = duration <= 0 ? 1 : (t - loop * duration) / duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1 - frac;
                apply(Evaluate(ease, frac));
                onUpdate?.Invoke();
                if (done) { killed = true; onComplete?.Invoke(); }
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: a tween was killed by an error in its target or callback: " + e.Message);
                return false;
            }
            return !killed;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return -t * (t - 2);
                default: // OutBounce
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + .75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + .9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + .984375f;
            }
        }
    }

    // The hidden object whose Update advances every running tween.
    class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener t)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenRunner>();
            }
            instance.tweens.Add(t);
        }

        void Update()
        {
            // Tweens started by callbacks during this pass begin on the next frame.
            foreach (var t in tweens.ToArray())
                if (!t.Step(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Make(null, () => getter(), v => setter(v), endValue, duration, (a, b, f) => a + (b - a) * f);

        internal static Tweener Make<T>(Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            var t = new Tweener { target = target, hasTarget = target is not null, duration = duration };
            t.startup = () => start = get();
            t.apply = f => set(lerp(start, end, f));
            DOTweenRunner.Add(t);
            return t;
        }
    }

    /// <summary>
    /// Unlike DOTween, which can kill or pause a tween through Kill and Pause, the stub offers no
    /// way to stop one: a tween here ends only when it completes, when its target is destroyed or
    /// when its target or callbacks throw.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tweener { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tweener { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tweener { t.onComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tweener { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tweener { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tweener { t.loops = loops; t.loopType = loopType; return t; }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float f) => a + (b - a) * f;

        /// <summary>
        /// DOTween's DOMove, DOLocalMove, DOLocalMoveY and DOScale also take an optional snapping
        /// flag; these stub versions have no such parameter.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
            => DOTween.Make(t, () => t.position, v => t.position = v, endValue, duration, Lerp);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
            => DOTween.Make(t, () => t.localPosition, v => t.localPosition = v, endValue, duration, Lerp);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
            => DOTween.Make(t, () => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; },
                endValue, duration, (a, b, f) => a + (b - a) * f);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => DOTween.Make(t, () => t.localScale, v => t.localScale = v, endValue, duration, Lerp);

        public static Tweener DOScale(this Transform t, float endValue, float duration)
            => t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
            => DOTween.Make(g, () => g.color.a, a => { var c = g.color; c.a = a; g.color = c; },
                endValue, duration, (a, b, f) => a + (b - a) * f);
    }
}
