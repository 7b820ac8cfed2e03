// Stand-in for DOTween (namespace DG.Tweening), the tween library that runs inside the engine: the
// members this client calls. A tween moves its target from where it stands to the end value over
// its duration, one host frame at a time (EngineHost.Frame); at the end it sets the end value and
// runs its OnComplete. A killed tween stops where it is and runs nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public object id;
        public TweenCallback onComplete;

        public void Kill()
        {
            DOTween.Active.Remove(this);
        }

        /// <summary>
        /// Advances the tween; true once it has reached its end.
        /// </summary>
        internal abstract bool Step(float deltaTime);
    }

    public class Tweener : Tween
    {
        private readonly Action<Vector3> mSetter;
        private readonly Vector3 mStart;
        private readonly Vector3 mEnd;
        private readonly float mDuration;
        private float mElapsed;

        internal Tweener(Vector3 start, Vector3 end, float duration, Action<Vector3> setter)
        {
            mStart = start;
            mEnd = end;
            mDuration = duration;
            mSetter = setter;
            DOTween.Active.Add(this);
        }

        internal override bool Step(float deltaTime)
        {
            mElapsed += deltaTime;
            bool done = mElapsed >= mDuration;
            mSetter(done ? mEnd : Vector3.Lerp(mStart, mEnd, mElapsed / mDuration));
            return done;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Active = new List<Tween>();

        public static int Kill(object id)
        {
            return Active.RemoveAll(tween => Equals(tween.id, id));
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in Active.ToArray())
            {
                if (Active.Contains(tween) && tween.Step(deltaTime))
                {
                    Active.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target.position, endValue, duration, value => target.position = value);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target.localPosition, endValue, duration, value => target.localPosition = value);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target.localRotation.eulerAngles, endValue, duration, value => target.localRotation = Quaternion.Euler(value.x, value.y, value.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target.localScale, endValue, duration, value => target.localScale = value);
        }
    }
}
