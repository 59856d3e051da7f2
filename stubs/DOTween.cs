// Stand-in for DOTween (DG.Tweening), which no registry serves: the tweens that the scripts start,
// advanced by the engine's frames from a hidden scene-spanning object, as DOTween does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only two eases exist in this stub; DOTween's Ease has many more, such as InOutSine.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        Linear,
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
    }

    public class Tweener
    {
        private readonly Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        private Ease ease = Ease.OutQuad;
        private TweenCallback onComplete;

        internal Tweener(Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // Returns false once the tween is over: ended on its target, or dropped with its target.
        internal bool Update(float deltaTime)
        {
            if (target == null) return false;
            elapsed = Math.Min(elapsed + deltaTime, duration);
            float t = duration <= 0 ? 1 : elapsed / duration;
            apply(ease == Ease.Linear ? t : t * (2 - t));
            if (elapsed < duration) return true;
            onComplete?.Invoke();
            return false;
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner runner;
        private static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (runner == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        private void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.Update(Time.deltaTime)) tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        private static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.position;
            return new Tweener(transform, duration, t => transform.position = Lerp(start, endValue, t));
        }

        public static Tweener DOMoveX(this Transform transform, float endValue, float duration)
        {
            float start = transform.position.x;
            return new Tweener(transform, duration, t =>
            {
                Vector3 p = transform.position;
                transform.position = new Vector3(start + (endValue - start) * t, p.y, p.z);
            });
        }

        public static Tweener DOMoveY(this Transform transform, float endValue, float duration)
        {
            float start = transform.position.y;
            return new Tweener(transform, duration, t =>
            {
                Vector3 p = transform.position;
                transform.position = new Vector3(p.x, start + (endValue - start) * t, p.z);
            });
        }

        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.localPosition;
            return new Tweener(transform, duration, t => transform.localPosition = Lerp(start, endValue, t));
        }

        /// <summary>The angles go the whole way to the end value, past 360 if it lies there.</summary>
        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // This stub ignores mode and lerps the Euler angles straight to the end value, while
            // DOTween's default Fast mode takes the shortest way and never turns beyond 360.
            Vector3 start = transform.eulerAngles;
            return new Tweener(transform, duration, t => transform.eulerAngles = Lerp(start, endValue, t));
        }

        /// <summary>Shakes about the start, vibrato times, dying away to end where it started.</summary>
        public static Tweener DOShakePosition(this Transform transform, float duration, Vector3 strength, int vibrato = 10)
        {
            Vector3 start = transform.localPosition;
            // This stub's shake is fixed: it swings along strength on a sine, where DOTween picks
            // random directions within its randomness angle.
            return new Tweener(transform, duration, t =>
                transform.localPosition = start + strength * ((float)Math.Sin(t * vibrato * Math.PI) * (1 - t)));
        }

        public static Tweener DOFade(this Graphic graphic, float endValue, float duration)
        {
            float start = graphic.color.a;
            return new Tweener(graphic, duration, t =>
            {
                Color c = graphic.color;
                graphic.color = new Color(c.r, c.g, c.b, start + (endValue - start) * t);
            });
        }
    }
}
