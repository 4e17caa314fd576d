// Replacement for DOTween (DG.Tweening): a small working tween engine with only the calls that the
// game makes. Tweens run on scaled time, stepped by Host.Frame, ease out as DOTween does by default
// and end exactly on their end value.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LogBehaviour
    {
        Default
    }

    public static class DOTween
    {
        /// <summary>
        /// Does nothing here; DOTween's Init sets up its tween engine with these options.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }
    }

    // Tweens a value of up to three numbers from where it stands when it begins to "to". A shake
    // (vibrato over 0) moves it randomly within "to", vibrato times a second, and ends where it began.
    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        UnityEngine.Object target;
        System.Func<Vector3> get;
        System.Action<Vector3> set;
        Vector3 from, to;
        float duration, delay, elapsed;
        int vibrato, shakes = -1;
        bool begun;

        internal static Tween Run(UnityEngine.Object target, System.Func<Vector3> get, System.Action<Vector3> set, Vector3 to, float duration, int vibrato = 0)
        {
            Tween tween = new Tween { target = target, get = get, set = set, to = to, duration = duration, vibrato = vibrato };
            // A zero-length tween sets its value at once.
            if (duration > 0f || !tween.Step(0f))
            {
                running.Add(tween);
            }
            return tween;
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        // Jumps to the given value (added to the current one when relative) and tweens back.
        public Tween From(bool isRelative)
        {
            Vector3 now = get();
            from = isRelative ? now + to : to;
            to = now;
            begun = true;
            set(from);
            return this;
        }

        bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            if (!target)
            {
                return true;
            }
            if (elapsed < delay)
            {
                return false;
            }
            if (!begun)
            {
                begun = true;
                from = get();
            }
            float time = elapsed - delay;
            float part = duration > 0f ? System.Math.Min(1f, time / duration) : 1f;
            if (vibrato == 0)
            {
                set(part < 1f ? from + (to - from) * (part * (2f - part)) : to);
            }
            else if (part >= 1f)
            {
                set(from);
            }
            else if ((int)(time * vibrato) != shakes)
            {
                shakes = (int)(time * vibrato);
                set(from + new Vector3(Shake(to.x), Shake(to.y), Shake(to.z)));
            }
            return part >= 1f;
        }

        static float Shake(float strength)
        {
            return UnityEngine.Random.Range(-strength, strength);
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                if (tween.Step(deltaTime))
                {
                    running.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveX(this Transform transform, float endValue, float duration)
        {
            return Tween.Run(transform, () => new Vector3(transform.localPosition.x, 0f, 0f),
                v => transform.localPosition.x = v.x, new Vector3(endValue, 0f, 0f), duration);
        }

        public static Tween DOLocalMoveY(this Transform transform, float endValue, float duration)
        {
            return Tween.Run(transform, () => new Vector3(0f, transform.localPosition.y, 0f),
                v => transform.localPosition.y = v.y, new Vector3(0f, endValue, 0f), duration);
        }

        public static Tween DOLocalMove(this Transform transform, Vector3 endValue, float duration)
        {
            return Tween.Run(transform, () => transform.localPosition, v => transform.localPosition = v, endValue, duration);
        }

        public static Tween DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            return Tween.Run(transform, () => transform.localScale, v => transform.localScale = v, endValue, duration);
        }

        public static Tween DOScale(this Transform transform, float endValue, float duration)
        {
            return transform.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Here randomness is ignored; in DOTween it sets how far, in degrees, each shake's
        /// direction may vary. DOTween's shake also fades out by default, unlike this one, whose
        /// strength stays constant.
        /// </summary>
        public static Tween DOShakePosition(this Camera camera, float duration, Vector3 strength, int vibrato, float randomness)
        {
            Transform transform = camera.transform;
            return Tween.Run(transform, () => transform.localPosition, v => transform.localPosition = v, strength, duration, vibrato);
        }

        public static Tween DOShakePosition(this Camera camera, float duration, float strength, int vibrato, float randomness)
        {
            return camera.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness);
        }

        public static Tween DOFade(this Image image, float endValue, float duration)
        {
            return Tween.Run(image, () => new Vector3(0f, 0f, image.color.a), v => image.color.a = v.z, new Vector3(0f, 0f, endValue), duration);
        }
    }
}
