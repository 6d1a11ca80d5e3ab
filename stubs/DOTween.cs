// Stand-in for DOTween (DG.Tweening): the tweens that the game's scripts start on transforms, advanced
// each frame of the engine stand-in by the frame's game time, so a time scale of 0 holds them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
        InOutExpo
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public enum RotateMode
    {
        FastBeyond360
    }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        int loops = 1;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // -1 restarts it forever.
        public Tween SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (!running.Contains(t))
                {
                    continue;
                }
                if (t.target == null)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                if (t.elapsed < t.duration)
                {
                    t.apply(t.Eased(t.elapsed / t.duration));
                }
                else if (t.loops == -1 || --t.loops > 0)
                {
                    t.elapsed = t.duration > 0 ? t.elapsed % t.duration : 0;
                    t.apply(t.Eased(t.duration > 0 ? t.elapsed / t.duration : 1));
                }
                else
                {
                    t.apply(1);
                    running.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }

        float Eased(float k)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return k;
                case Ease.InOutExpo:
                    return k <= 0 ? 0 : k >= 1 ? 1 : k < 0.5f ? (float)Math.Pow(2, 20 * k - 10) / 2 : 1 - (float)Math.Pow(2, -20 * k + 10) / 2;
                default:
                    return k * (2 - k);
            }
        }

        internal static int Kill(Transform target)
        {
            return running.RemoveAll(t => ReferenceEquals(t.target, target));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.position;
            return new Tween(t, duration, k => t.position = Vector3.Lerp(from, endValue, k));
        }

        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            Vector3 from = t.localPosition;
            return new Tween(t, duration, k => t.localPosition = new Vector3(from.x + (endValue - from.x) * k, t.localPosition.y, t.localPosition.z));
        }

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            Vector3 from = t.localPosition;
            return new Tween(t, duration, k => t.localPosition = new Vector3(t.localPosition.x, from.y + (endValue - from.y) * k, t.localPosition.z));
        }

        // Turns by the whole difference, beyond 360 degrees where it is larger.
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = t.rotation.eulerAngles;
            return new Tween(t, duration, k => t.rotation = Quaternion.Euler(from.x + (endValue.x - from.x) * k, from.y + (endValue.y - from.y) * k, from.z + (endValue.z - from.z) * k));
        }

        // From where the transform stands through every waypoint, at an even speed.
        public static Tween DOPath(this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            var points = new List<Vector3> { t.position };
            points.AddRange(path);
            var at = new float[points.Count];
            for (int i = 1; i < points.Count; i++)
            {
                at[i] = at[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            }
            return new Tween(t, duration, k =>
            {
                float d = k * at[at.Length - 1];
                int i = 1;
                while (i < at.Length - 1 && at[i] < d)
                {
                    i++;
                }
                float segment = at[i] - at[i - 1];
                t.position = at.Length == 1 ? points[0] : Vector3.Lerp(points[i - 1], points[i], segment > 0 ? (d - at[i - 1]) / segment : 1);
            });
        }

        /// <summary>
        /// The complete argument is ignored in this stub: tweens are only dropped where they stand.
        /// DOTween with complete set to true first sends them to their end and fires their
        /// callbacks.
        /// </summary>
        public static int DOKill(this Transform t, bool complete = false)
        {
            return Tween.Kill(t);
        }
    }
}
