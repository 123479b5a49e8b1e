// Stand-in for QFramework.TimeExtend.Timer: named timers ticked on EngineHost.OnUpdate, reporting
// progress 0..1 (OnUpdated) and completion (OnCompleted), optionally looping or on unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework.TimeExtend
{
    public class Timer
    {
        private static readonly List<Timer> mTimers = new List<Timer>();

        private readonly string mFlag;
        private readonly bool mLoop;
        private readonly bool mUsesRealTime;
        private float mElapsed;
        private Action<float> mOnUpdated;
        private Action mOnCompleted;

        static Timer()
        {
            EngineHost.OnUpdate += TickAll;
            EngineHost.OnReset += () => mTimers.Clear();
        }

        private Timer(float duration, string flag, bool loop, bool usesRealTime)
        {
            Duration = duration;
            mFlag = flag;
            mLoop = loop;
            mUsesRealTime = usesRealTime;
        }

        public float Duration { get; private set; }

        /// <summary>
        /// Starts a timer of duration seconds (scaled time unless usesRealTime). A named timer
        /// replaces one of the same name.
        /// </summary>
        public static Timer AddTimer(float duration, string flag, bool loop, bool usesRealTime)
        {
            if (!string.IsNullOrEmpty(flag))
            {
                DelTimer(flag);
            }
            var timer = new Timer(duration, flag, loop, usesRealTime);
            mTimers.Add(timer);
            return timer;
        }

        public static bool Exist(Timer timer)
        {
            return timer != null && mTimers.Contains(timer);
        }

        public static bool Exist(string flag)
        {
            return mTimers.Exists(t => t.mFlag == flag);
        }

        public static void DelTimer(string flag)
        {
            mTimers.RemoveAll(t => t.mFlag == flag);
        }

        public Timer OnUpdated(Action<float> callback)
        {
            mOnUpdated += callback;
            return this;
        }

        public Timer OnCompleted(Action callback)
        {
            mOnCompleted += callback;
            return this;
        }

        private static void TickAll()
        {
            foreach (Timer timer in mTimers.ToArray())
            {
                // A callback run earlier in this frame may have removed it.
                if (mTimers.Contains(timer))
                {
                    timer.Tick();
                }
            }
        }

        private void Tick()
        {
            mElapsed += mUsesRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (mElapsed < Duration)
            {
                mOnUpdated?.Invoke(mElapsed / Duration);
                return;
            }
            mOnUpdated?.Invoke(1f);
            if (mLoop && Duration > 0f)
            {
                mElapsed -= Duration;
            }
            else
            {
                mTimers.Remove(this);
            }
            mOnCompleted?.Invoke();
        }
    }
}
