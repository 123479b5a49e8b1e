// Stand-in for UniRx.Triggers: hidden MonoBehaviours that the extensions add to a GameObject and whose
// Unity messages feed the streams (2D trigger enter/exit) or dispose subscriptions (OnDestroy, for AddTo).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx.Triggers
{
    /// <summary>Disposes what AddTo registered when its GameObject is destroyed.</summary>
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        private List<IDisposable> disposeOnDestroy;
        private bool destroyed;

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (destroyed)
            {
                disposable.Dispose();
                return;
            }
            if (disposeOnDestroy == null)
            {
                disposeOnDestroy = new List<IDisposable>();
            }
            disposeOnDestroy.Add(disposable);
        }

        private void OnDestroy()
        {
            destroyed = true;
            var list = disposeOnDestroy;
            disposeOnDestroy = null;
            if (list == null)
            {
                return;
            }
            foreach (var disposable in list)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>Feeds OnTriggerEnter2D / OnTriggerExit2D into streams; they complete on destroy.</summary>
    public class ObservableTrigger2DTrigger : MonoBehaviour
    {
        private Subject<Collider2D> onTriggerEnter2D;
        private Subject<Collider2D> onTriggerExit2D;

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (onTriggerEnter2D != null)
            {
                onTriggerEnter2D.OnNext(other);
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (onTriggerExit2D != null)
            {
                onTriggerExit2D.OnNext(other);
            }
        }

        public IObservable<Collider2D> OnTriggerEnter2DAsObservable()
        {
            if (onTriggerEnter2D == null)
            {
                onTriggerEnter2D = new Subject<Collider2D>();
            }
            return onTriggerEnter2D;
        }

        public IObservable<Collider2D> OnTriggerExit2DAsObservable()
        {
            if (onTriggerExit2D == null)
            {
                onTriggerExit2D = new Subject<Collider2D>();
            }
            return onTriggerExit2D;
        }

        private void OnDestroy()
        {
            if (onTriggerEnter2D != null)
            {
                onTriggerEnter2D.OnCompleted();
            }
            if (onTriggerExit2D != null)
            {
                onTriggerExit2D.OnCompleted();
            }
        }
    }

    public static class ObservableTriggerExtensions
    {
        /// <summary>
        /// Unlike UniRx, which returns an empty stream when the component or its GameObject is
        /// null, this stub has no such check and goes straight to GetOrAddTrigger, so a null
        /// component throws a NullReferenceException there.
        /// </summary>
        public static IObservable<Collider2D> OnTriggerEnter2DAsObservable(this Component component)
        {
            return GetOrAddTrigger(component).OnTriggerEnter2DAsObservable();
        }

        public static IObservable<Collider2D> OnTriggerExit2DAsObservable(this Component component)
        {
            return GetOrAddTrigger(component).OnTriggerExit2DAsObservable();
        }

        private static ObservableTrigger2DTrigger GetOrAddTrigger(Component component)
        {
            var trigger = component.GetComponent<ObservableTrigger2DTrigger>();
            if (trigger == null)
            {
                trigger = component.gameObject.AddComponent<ObservableTrigger2DTrigger>();
            }
            return trigger;
        }
    }
}
