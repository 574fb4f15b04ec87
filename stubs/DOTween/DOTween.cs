// Stand-in for DOTween: a small working tween engine. Tweens run on a hidden component that is
// made on first use and kept across scenes; every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { InSine, OutBack, OutElastic }

    public enum RotateMode { Fast, LocalAxisAdd }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class Tweener
    {
        internal object target;
        internal float delay, duration, elapsed;
        internal Func<Action<float>> begin;
        Action<float> apply;
        TweenCallback onComplete;
        bool finished;

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tweener SetDelay(float seconds) { delay = seconds; return this; }
        public Tweener SetEase(Ease ease) { return this; }
        public bool IsActive() { return !finished; }

        public void Complete()
        {
            if (finished) return;
            Apply(1f);
            Kill();
            if (onComplete != null) onComplete();
        }

        internal void Kill() { finished = true; }

        internal void Advance(float dt)
        {
            UnityEngine.Object unityTarget = target as UnityEngine.Object;
            if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
            {
                Kill();
                return;
            }
            elapsed += dt;
            if (elapsed < delay) return;
            if (elapsed - delay >= duration) Complete();
            else Apply((elapsed - delay) / duration);
        }

        // Like DOTween, the start value is read when the tween begins, after its delay.
        void Apply(float t)
        {
            if (apply == null) apply = begin();
            apply(t);
        }
    }

    public class DOTween : MonoBehaviour
    {
        static DOTween runner;
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(null, duration, () => {
                int start = getter();
                return t => setter(start + (int)Math.Round((endValue - start) * t));
            });
        }

        internal static Tweener Add(object target, float duration, Func<Action<float>> begin)
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTween>();
            }
            Tweener tween = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(tween);
            return tween;
        }

        internal static void Kill(object target, bool complete)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.target != target) continue;
                if (complete) tween.Complete();
                else tween.Kill();
            }
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
                if (tween.IsActive()) tween.Advance(Time.deltaTime);
            tweens.RemoveAll(t => !t.IsActive());
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 from, Vector3 to, float t) { return from + (to - from) * t; }

        // Oscillates around the start with a fading amplitude and ends exactly on it.
        static Vector3 Wave(Vector3 start, Vector3 amount, int vibrato, float t)
        {
            return start + amount * ((float)Math.Cos(t * Math.PI * Math.Max(1, vibrato)) * (1f - t));
        }

        /// <summary>
        /// Always returns 0, unlike DOTween, which returns the number of tweens it killed.
        /// </summary>
        public static int DOKill(this Transform target, bool complete = false)
        {
            DOTween.Kill(target, complete);
            return 0;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localScale;
                return t => target.localScale = Lerp(start, endValue, t);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => {
                float start = target.position.y;
                return t => target.position = new Vector3(target.position.x, start + (endValue - start) * t, target.position.z);
            });
        }

        /// <summary>
        /// Tweens localEulerAngles as plain numbers, unlike DOTween, which tweens the world
        /// rotation and in Fast mode takes the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localEulerAngles;
                Vector3 end = mode == RotateMode.LocalAxisAdd ? start + endValue : endValue;
                return t => target.localEulerAngles = Lerp(start, end, t);
            });
        }

        /// <summary>
        /// Elasticity and snapping are ignored here, and elasticity in the two punch methods below,
        /// unlike DOTween.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localPosition;
                return t => target.localPosition = Wave(start, punch, vibrato, t);
            });
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localScale;
                return t => target.localScale = Wave(start, punch, vibrato, t);
            });
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localEulerAngles;
                return t => target.localEulerAngles = Wave(start, punch, vibrato, t);
            });
        }

        /// <summary>
        /// Randomness is ignored and the wave is the same on every axis, unlike DOTween's random
        /// shake.
        /// </summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f)
        {
            return DOTween.Add(target, duration, () => {
                Vector3 start = target.localScale;
                return t => target.localScale = Wave(start, Vector3.one * strength, vibrato, t);
            });
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return DOTween.Add(target, duration, () => {
                float start = target.GetFloat(property);
                return t => target.SetFloat(property, start + (endValue - start) * t);
            });
        }
    }
}
