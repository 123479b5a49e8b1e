// Stand-in for UniRx (core): Unit, UniRx.IObservable<T> (the BCL interface under UniRx's old name,
// named by BindingsRx), Subject<T>, and the small observer/disposable pieces the operators share.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    /// <summary>The single "nothing" value that signal streams carry.</summary>
    public struct Unit
    {
        /// <summary>
        /// ToString of this Unit is the type name, while UniRx's Unit gives "()".
        /// </summary>
        public static Unit Default
        {
            get { return default(Unit); }
        }
    }

    /// <summary>Every observable made here implements this; it is the BCL IObservable.</summary>
    public interface IObservable<out T> : System.IObservable<T>
    {
    }

    /// <summary>Hot stream: forwards OnNext/OnError/OnCompleted to the current subscribers.</summary>
    public class Subject<T> : IObservable<T>, System.IObserver<T>
    {
        private readonly ObserverList<T> observers = new ObserverList<T>();
        private bool stopped;
        private Exception error;

        public void OnNext(T value)
        {
            if (!stopped)
            {
                observers.OnNext(value);
            }
        }

        /// <summary>
        /// A null error is accepted here, and a later subscriber then gets OnCompleted instead of
        /// OnError. UniRx's Subject throws ArgumentNullException for a null error.
        /// </summary>
        public void OnError(Exception error)
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            this.error = error;
            observers.OnError(error);
        }

        public void OnCompleted()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            observers.OnCompleted();
        }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            if (stopped)
            {
                if (error != null)
                {
                    observer.OnError(error);
                }
                else
                {
                    observer.OnCompleted();
                }
                return ActionDisposable.Empty;
            }
            return observers.Add(observer);
        }
    }

    /// <summary>Subscribers of one source; a disposed subscription gets nothing more, even mid-emission.</summary>
    internal sealed class ObserverList<T>
    {
        private sealed class Entry : IDisposable
        {
            public System.IObserver<T> Observer;
            public bool Disposed;
            public ObserverList<T> Owner;

            public void Dispose()
            {
                if (Disposed)
                {
                    return;
                }
                Disposed = true;
                Owner.Remove(this);
            }
        }

        private Entry[] entries = new Entry[0];

        public IDisposable Add(System.IObserver<T> observer)
        {
            var entry = new Entry { Observer = observer, Owner = this };
            var next = new Entry[entries.Length + 1];
            Array.Copy(entries, next, entries.Length);
            next[entries.Length] = entry;
            entries = next;
            return entry;
        }

        private void Remove(Entry entry)
        {
            var index = Array.IndexOf(entries, entry);
            if (index < 0)
            {
                return;
            }
            var next = new Entry[entries.Length - 1];
            Array.Copy(entries, 0, next, 0, index);
            Array.Copy(entries, index + 1, next, index, entries.Length - index - 1);
            entries = next;
        }

        public void OnNext(T value)
        {
            foreach (var entry in entries)
            {
                if (!entry.Disposed)
                {
                    entry.Observer.OnNext(value);
                }
            }
        }

        public void OnError(Exception error)
        {
            var current = entries;
            entries = new Entry[0];
            foreach (var entry in current)
            {
                if (!entry.Disposed)
                {
                    entry.Disposed = true;
                    entry.Observer.OnError(error);
                }
            }
        }

        public void OnCompleted()
        {
            var current = entries;
            entries = new Entry[0];
            foreach (var entry in current)
            {
                if (!entry.Disposed)
                {
                    entry.Disposed = true;
                    entry.Observer.OnCompleted();
                }
            }
        }
    }

    /// <summary>Observer built from delegates; stops after OnError/OnCompleted. No onError rethrows, as UniRx does.</summary>
    internal sealed class ActionObserver<T> : System.IObserver<T>
    {
        private readonly Action<T> onNext;
        private readonly Action<Exception> onError;
        private readonly Action onCompleted;
        private bool stopped;

        public ActionObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (!stopped)
            {
                onNext(value);
            }
        }

        public void OnError(Exception error)
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            if (onError != null)
            {
                onError(error);
            }
            else
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public void OnCompleted()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            if (onCompleted != null)
            {
                onCompleted();
            }
        }
    }

    /// <summary>Observable whose subscribe is a delegate (cold: runs once per subscriber).</summary>
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        private readonly Func<System.IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<System.IObserver<T>, IDisposable> subscribe)
        {
            this.subscribe = subscribe;
        }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            return subscribe(observer);
        }
    }

    /// <summary>Runs an action once, on the first Dispose.</summary>
    internal sealed class ActionDisposable : IDisposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);

        private Action action;

        public ActionDisposable(Action action)
        {
            this.action = action;
        }

        public void Dispose()
        {
            var run = action;
            action = null;
            if (run != null)
            {
                run();
            }
        }
    }
}
