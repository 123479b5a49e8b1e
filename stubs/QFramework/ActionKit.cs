// Stand-in for QFramework ActionKit (IActionExtension.Delay, Sequence with Event/Delay/DOTween steps):
// run as coroutines of the calling MonoBehaviour, on scaled frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace QFramework
{
    public static class IActionExtension
    {
        /// <summary>
        /// Runs delayEvent once the given seconds of scaled time have passed.
        /// </summary>
        public static void Delay<T>(this T selfBehaviour, float seconds, Action delayEvent) where T : MonoBehaviour
        {
            selfBehaviour.StartCoroutine(WaitThen(seconds, delayEvent));
        }

        public static SequenceNode Sequence<T>(this T selfBehaviour) where T : MonoBehaviour
        {
            return new SequenceNode(selfBehaviour);
        }

        internal static IEnumerator Wait(float seconds)
        {
            float elapsed = 0f;
            while (elapsed < seconds)
            {
                yield return null;
                elapsed += Time.deltaTime;
            }
        }

        private static IEnumerator WaitThen(float seconds, Action action)
        {
            yield return Wait(seconds);
            action();
        }
    }

    /// <summary>
    /// Steps run one after another once Begin is called; OnDisposed callbacks run when all are done.
    /// </summary>
    public class SequenceNode
    {
        private readonly MonoBehaviour mOwner;
        private readonly List<Func<IEnumerator>> mSteps = new List<Func<IEnumerator>>();
        private Action mOnDisposed;
        private bool mFinished;

        internal SequenceNode(MonoBehaviour owner)
        {
            mOwner = owner;
        }

        public SequenceNode Event(params Action[] events)
        {
            mSteps.Add(() => RunEvents(events));
            return this;
        }

        public SequenceNode Delay(float seconds)
        {
            mSteps.Add(() => IActionExtension.Wait(seconds));
            return this;
        }

        /// <summary>
        /// Makes the tween when the step starts and waits until it completes or is killed.
        /// </summary>
        public SequenceNode DOTween(Func<Tween> tweenFactory)
        {
            mSteps.Add(() => WaitTween(tweenFactory));
            return this;
        }

        public SequenceNode Begin()
        {
            mOwner.StartCoroutine(Run());
            return this;
        }

        public SequenceNode OnDisposed(Action onDisposed)
        {
            if (mFinished)
            {
                onDisposed?.Invoke();
            }
            else
            {
                mOnDisposed += onDisposed;
            }
            return this;
        }

        private IEnumerator Run()
        {
            foreach (Func<IEnumerator> step in mSteps)
            {
                IEnumerator routine = step();
                while (routine.MoveNext())
                {
                    yield return routine.Current;
                }
            }
            mFinished = true;
            Action onDisposed = mOnDisposed;
            mOnDisposed = null;
            onDisposed?.Invoke();
        }

        private static IEnumerator RunEvents(Action[] events)
        {
            foreach (Action action in events)
            {
                action?.Invoke();
            }
            yield break;
        }

        private static IEnumerator WaitTween(Func<Tween> tweenFactory)
        {
            Tween tween = tweenFactory();
            while (tween != null && tween.IsActive() && !tween.IsComplete())
            {
                yield return null;
            }
        }
    }
}
