// Stand-in for UniRx (ReactiveProperty family): values that notify subscribers when they change and
// give the current value on subscribe; saved as the plain value by Newtonsoft.Json and XmlSerializer.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace UniRx
{
    public interface IReadOnlyReactiveProperty<out T> : IObservable<T>
    {
        T Value { get; }
    }

    /// <summary>Lets the JSON converter reach the value of any ReactiveProperty without knowing T.</summary>
    internal interface IValueBox
    {
        Type ValueType { get; }
        object BoxedValue { get; set; }
    }

    /// <summary>
    /// Emits on every change (not on the same value) and the current value to each new subscriber.
    /// Built from a source, it has no value (and emits nothing on subscribe) until the source's first
    /// item, which is always taken; Dispose leaves the source and completes the subscribers. Only the
    /// public Value is seen by XmlSerializer; Instantiate copies the value into a new property
    /// (serialisable, as in Unity), never the subscribers.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(ReactivePropertyJsonConverter))]
    public class ReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IValueBox, IDisposable
    {
        [SerializeField]
        private T value;
        private bool hasValue;
        private readonly ObserverList<T> observers = new ObserverList<T>();
        private IDisposable sourceSubscription;

        public ReactiveProperty()
            : this(default(T))
        {
        }

        public ReactiveProperty(T initialValue)
        {
            value = initialValue;
            hasValue = true;
        }

        public ReactiveProperty(System.IObservable<T> source)
        {
            sourceSubscription = source.Subscribe(new ActionObserver<T>(
                x => Value = x, observers.OnError, observers.OnCompleted));
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    return;
                }
                this.value = value;
                hasValue = true;
                observers.OnNext(value);
            }
        }

        /// <summary>Sets the value and emits it even when it is the same.</summary>
        public void SetValueAndForceNotify(T value)
        {
            this.value = value;
            hasValue = true;
            observers.OnNext(value);
        }

        public void Dispose()
        {
            if (sourceSubscription != null)
            {
                sourceSubscription.Dispose();
                sourceSubscription = null;
            }
            observers.OnCompleted();
        }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            if (hasValue)
            {
                observer.OnNext(value);
            }
            return observers.Add(observer);
        }

        public override string ToString()
        {
            return value == null ? "null" : value.ToString();
        }

        Type IValueBox.ValueType
        {
            get { return typeof(T); }
        }

        object IValueBox.BoxedValue
        {
            get { return value; }
            set { Value = (T)value; }
        }
    }

    /// <summary>Read-only view of a property fed by a source (see ToReadOnlyReactiveProperty).</summary>
    public class ReadOnlyReactiveProperty<T> : IReadOnlyReactiveProperty<T>, IDisposable
    {
        private readonly ReactiveProperty<T> property;

        public ReadOnlyReactiveProperty(System.IObservable<T> source)
        {
            property = new ReactiveProperty<T>(source);
        }

        public T Value
        {
            get { return property.Value; }
        }

        public void Dispose()
        {
            property.Dispose();
        }

        public IDisposable Subscribe(System.IObserver<T> observer)
        {
            return property.Subscribe(observer);
        }

        public override string ToString()
        {
            return property.ToString();
        }
    }

    [Serializable]
    [JsonConverter(typeof(ReactivePropertyJsonConverter))]
    public class IntReactiveProperty : ReactiveProperty<int>
    {
        public IntReactiveProperty()
        {
        }

        public IntReactiveProperty(int initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    [JsonConverter(typeof(ReactivePropertyJsonConverter))]
    public class LongReactiveProperty : ReactiveProperty<long>
    {
        public LongReactiveProperty()
        {
        }

        public LongReactiveProperty(long initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    [JsonConverter(typeof(ReactivePropertyJsonConverter))]
    public class FloatReactiveProperty : ReactiveProperty<float>
    {
        public FloatReactiveProperty(float initialValue)
            : base(initialValue)
        {
        }
    }

    [Serializable]
    [JsonConverter(typeof(ReactivePropertyJsonConverter))]
    public class BoolReactiveProperty : ReactiveProperty<bool>
    {
        public BoolReactiveProperty()
        {
        }

        public BoolReactiveProperty(bool initialValue)
            : base(initialValue)
        {
        }
    }

    /// <summary>Writes a ReactiveProperty as its plain value and reads it back into a new one.</summary>
    public class ReactivePropertyJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IValueBox).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var box = (IValueBox)value;
            serializer.Serialize(writer, box.BoxedValue, box.ValueType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            var box = (IValueBox)Activator.CreateInstance(objectType);
            box.BoxedValue = serializer.Deserialize(reader, box.ValueType);
            return box;
        }
    }

    public static class ReactivePropertyExtensions
    {
        public static ReactiveProperty<T> ToReactiveProperty<T>(this System.IObservable<T> source)
        {
            return new ReactiveProperty<T>(source);
        }

        public static ReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this System.IObservable<T> source)
        {
            return new ReadOnlyReactiveProperty<T>(source);
        }
    }
}
