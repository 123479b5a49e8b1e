// Stand-in for DOTween (DG.Tweening): the tween types, their state and their frame step.
// A tween reads its start value when it first plays, then eases the target's value over frame time.
using System;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only the six eases the game uses exist in this stub. DOTween's Ease has many more, such as
    /// the Sine, Elastic and Bounce families.
    /// </summary>
    public enum Ease
    {
        Linear,
        InCubic,
        OutQuad,
        OutExpo,
        InOutQuint,
        InOutBack
    }

    /// <summary>
    /// DOTween also has curved path types such as CatmullRom, and further path modes such as
    /// TopDown2D. Only these members exist in this stub.
    /// </summary>
    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        private const float TimeMargin = 0.00001f;
        internal UnityEngine.Object target;
        internal float duration;
        internal Ease easeType = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isBackwards;
        internal bool isComplete;
        internal bool started;
        internal float elapsed;
        internal TweenCallback onComplete;
        internal TweenCallback onRewind;
        private readonly Action startup;
        private readonly Action<float> apply;

        internal Tween(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
            TweenManager.Add(this);
        }

        // True once the target given at creation has been destroyed.
        internal bool TargetLost
        {
            get { return (object)target != null && target == null; }
        }

        internal void EnsureStarted()
        {
            if (!started)
            {
                started = true;
                startup();
            }
        }

        internal void Render()
        {
            float t = duration > 0 ? elapsed / duration : (isComplete ? 1f : 0f);
            apply(EaseCurve.Evaluate(easeType, t));
        }

        internal void Step(float dt)
        {
            if (!isBackwards)
            {
                EnsureStarted();
                elapsed += dt;
                // The small margin absorbs float drift from summing frame steps.
                if (elapsed >= duration - TimeMargin)
                {
                    GoToEnd();
                }
                else
                {
                    Render();
                }
            }
            else
            {
                elapsed -= dt;
                isComplete = false;
                if (elapsed <= TimeMargin)
                {
                    elapsed = 0;
                    Render();
                    isPlaying = false;
                    onRewind?.Invoke();
                }
                else
                {
                    Render();
                }
            }
        }

        internal void GoToEnd()
        {
            EnsureStarted();
            elapsed = duration;
            isComplete = true;
            isPlaying = false;
            Render();
            onComplete?.Invoke();
            if (autoKill && active)
            {
                Die();
            }
        }

        internal void Die()
        {
            active = false;
            isPlaying = false;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
            : base(target, duration, startup, apply)
        {
        }
    }
}
