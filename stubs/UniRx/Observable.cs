// Stand-in for UniRx (Observable factories and operators, Subscribe, AddTo): timers run on the engine
// frame clock (scaled Time.deltaTime, like UniRx's main-thread scheduler).
using System;
using System.Collections.Generic;
using UniRx.Triggers;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>Emits 0, 1, 2... once per period until disposed.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return new AnonymousObservable<long>(observer =>
            {
                long count = 0;
                return FrameTimer.Schedule(period, true, () => observer.OnNext(count++));
            });
        }

        /// <summary>Emits Unit.Default and completes, at once.</summary>
        public static IObservable<Unit> ReturnUnit()
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
                return ActionDisposable.Empty;
            });
        }

        /// <summary>
        /// If selector throws, the exception leaves OnNext and goes to whoever pushed the item.
        /// UniRx's Select catches it and sends it to OnError.
        /// </summary>
        public static IObservable<TResult> Select<T, TResult>(this System.IObservable<T> source, Func<T, TResult> selector)
        {
            return new AnonymousObservable<TResult>(observer => source.Subscribe(new ActionObserver<T>(
                x => observer.OnNext(selector(x)), observer.OnError, observer.OnCompleted)));
        }

        /// <summary>
        /// A negative count lets every item through here. UniRx's Skip throws
        /// ArgumentOutOfRangeException for it.
        /// </summary>
        public static IObservable<T> Skip<T>(this System.IObservable<T> source, int count)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var left = count;
                return source.Subscribe(new ActionObserver<T>(x =>
                {
                    if (left > 0)
                    {
                        left--;
                    }
                    else
                    {
                        observer.OnNext(x);
                    }
                }, observer.OnError, observer.OnCompleted));
            });
        }

        /// <summary>Each item, and the completion, arrives dueTime after the source gave it; errors at once.</summary>
        public static IObservable<T> Delay<T>(this System.IObservable<T> source, TimeSpan dueTime)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var pending = new List<IDisposable>();

                void Later(Action action)
                {
                    IDisposable timer = null;
                    timer = FrameTimer.Schedule(dueTime, false, () =>
                    {
                        pending.Remove(timer);
                        action();
                    });
                    pending.Add(timer);
                }

                void CancelPending()
                {
                    foreach (var timer in pending.ToArray())
                    {
                        timer.Dispose();
                    }
                    pending.Clear();
                }

                var subscription = source.Subscribe(new ActionObserver<T>(
                    x => Later(() => observer.OnNext(x)),
                    error =>
                    {
                        CancelPending();
                        observer.OnError(error);
                    },
                    () => Later(observer.OnCompleted)));

                return new ActionDisposable(() =>
                {
                    subscription.Dispose();
                    CancelPending();
                });
            });
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this System.IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext, null, null));
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposes the subscription when the component's GameObject is destroyed.</summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var trigger = component.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null)
            {
                trigger = component.gameObject.AddComponent<ObservableDestroyTrigger>();
            }
            trigger.AddDisposableOnDestroy(disposable);
            return disposable;
        }
    }

    /// <summary>
    /// Waits counted in scaled frame time, ticked on EngineHost.OnUpdate; a wait does not count the
    /// frame it was started in. Cleared on EngineHost.OnReset.
    /// </summary>
    internal static class FrameTimer
    {
        private sealed class Entry : IDisposable
        {
            public double Period;
            public double Elapsed;
            public bool Repeat;
            public Action Action;
            public int StartFrame;
            public bool Cancelled;

            public void Dispose()
            {
                if (!Cancelled)
                {
                    Cancelled = true;
                    entries.Remove(this);
                }
            }
        }

        private const double Epsilon = 1e-6;
        private static readonly List<Entry> entries = new List<Entry>();

        static FrameTimer()
        {
            EngineHost.OnUpdate += Tick;
            EngineHost.OnReset += Clear;
        }

        public static IDisposable Schedule(TimeSpan dueTime, bool repeat, Action action)
        {
            var entry = new Entry
            {
                Period = Math.Max(0.0, dueTime.TotalSeconds),
                Repeat = repeat,
                Action = action,
                StartFrame = Time.frameCount,
            };
            entries.Add(entry);
            return entry;
        }

        private static void Tick()
        {
            foreach (var entry in entries.ToArray())
            {
                if (entry.Cancelled || entry.StartFrame == Time.frameCount)
                {
                    continue;
                }
                entry.Elapsed += Time.deltaTime;
                if (entry.Elapsed + Epsilon < entry.Period)
                {
                    continue;
                }
                if (entry.Repeat)
                {
                    entry.Elapsed -= entry.Period;
                    if (entry.Elapsed + Epsilon >= entry.Period)
                    {
                        entry.Elapsed = 0;
                    }
                }
                else
                {
                    entry.Dispose();
                }
                try
                {
                    entry.Action();
                }
                catch (Exception e)
                {
                    // As UniRx's dispatcher: the failing subscription ends, the error is logged, the frame goes on.
                    entry.Dispose();
                    Debug.LogException(e);
                }
            }
        }

        private static void Clear()
        {
            foreach (var entry in entries)
            {
                entry.Cancelled = true;
            }
            entries.Clear();
        }
    }
}
