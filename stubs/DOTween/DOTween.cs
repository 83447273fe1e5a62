// Stand-in for the DOTween tweening library (DG.Tweening), written from its callers in src/:
// a tween takes a value from where it is when the tween starts to its end value over its duration
// in scaled time, eased. Tweens advance on the engine's frames through a runner object that the
// library makes for itself.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    /// <summary>
    /// Only three eases exist in this stub, while DOTween's Ease defines many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack,
    }

    public class Tween
    {
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Func<Vector3, Vector3> endFrom;
        internal Object target;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool autoKill = true;
        internal Ease ease = Ease.OutQuad;
        Vector3 start, end;

        /// <summary>Advances by dt; returns false once the tween is finished and killed.</summary>
        internal bool Update(float dt)
        {
            if (!target)
            {
                return false;
            }
            if (!started)
            {
                started = true;
                start = getter();
                end = endFrom(start);
            }
            elapsed = Math.Min(elapsed + dt, duration);
            float t = duration <= 0 ? 1f : elapsed / duration;
            setter(start + (end - start) * Evaluate(ease, t));
            return elapsed < duration || !autoKill;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    /// <summary>The runner the library puts in the scene to advance its tweens every frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent runner;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (!runner)
            {
                // This runner is not marked DontDestroyOnLoad, unlike DOTween's. A scene load
                // therefore drops it along with its tweens, and the next Add makes a new one.
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            runner.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.Update(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Object target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> endFrom, float duration)
        {
            Tweener tween = new Tweener { target = target, getter = getter, setter = setter, endFrom = endFrom, duration = duration };
            DOTweenComponent.Add(tween);
            return tween;
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, s => endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, s => endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, s => new Vector3(endValue, s.y, s.z), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, s => new Vector3(s.x, endValue, s.z), duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.position, v => target.position = v, s => new Vector3(endValue, s.y, s.z), duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return To(target, () => new Vector3(target.color.a, 0, 0), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), s => new Vector3(endValue, 0, 0), duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            // This does nothing here, because tweens in this stub run from creation and cannot be
            // paused. DOTween's Play resumes a paused tween.
            return t;
        }
    }
}
