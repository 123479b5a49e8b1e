// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions (DG.Tweening): the settings
// chained on a new tween (ease, callbacks, auto-kill) and the controls used on a live one.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return IfActive(t, x => x.easeType = ease);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            return IfActive(t, x => x.autoKill = autoKillOnCompletion);
        }

        // Each On* call replaces the callback set before.
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            return IfActive(t, x => x.onComplete = action);
        }

        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween
        {
            return IfActive(t, x => x.onRewind = action);
        }

        // As in DOTween, settings on a killed tween change nothing.
        private static T IfActive<T>(T t, Action<T> set) where T : Tween
        {
            if (t.active)
            {
                set(t);
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        // Plays only when there is somewhere to go: forwards if not complete, backwards if not at
        // the start.
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.isPlaying && ((!t.isBackwards && !t.isComplete) || (t.isBackwards && t.elapsed > 0)))
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t.active)
            {
                t.isPlaying = false;
            }
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (!t.active)
            {
                return;
            }
            t.isBackwards = false;
            t.Play();
        }

        public static void PlayBackwards(this Tween t)
        {
            if (!t.active)
            {
                return;
            }
            t.isBackwards = true;
            t.Play();
        }

        // Stops the tween for good.
        public static void Kill(this Tween t)
        {
            if (t.active)
            {
                t.Die();
            }
        }

        public static bool IsActive(this Tween t)
        {
            return t.active;
        }

        public static bool IsComplete(this Tween t)
        {
            return t.active && t.isComplete;
        }
    }
}
