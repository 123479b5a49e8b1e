// Stand-in for UniRx's UI extensions (namespace UniRx): Button clicks and Toggle values as streams
// through the UnityEvents' AddListener/RemoveListener, and SubscribeToText.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button)
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                UnityAction call = () => observer.OnNext(Unit.Default);
                button.onClick.AddListener(call);
                return new ActionDisposable(() => button.onClick.RemoveListener(call));
            });
        }

        /// <summary>Emits the current isOn on subscribe, then every change.</summary>
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle)
        {
            return new AnonymousObservable<bool>(observer =>
            {
                observer.OnNext(toggle.isOn);
                UnityAction<bool> call = observer.OnNext;
                toggle.onValueChanged.AddListener(call);
                return new ActionDisposable(() => toggle.onValueChanged.RemoveListener(call));
            });
        }

        public static IDisposable SubscribeToText<T>(this System.IObservable<T> source, Text text)
        {
            return source.Subscribe(new ActionObserver<T>(x => text.text = x.ToString(), null, null));
        }
    }
}
