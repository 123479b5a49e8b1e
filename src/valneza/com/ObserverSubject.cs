/*
 * Subject that stores a state value and pushes changes to attached observers. SetState stores the
 * value and then calls Update on each observer in attach order. Observers read the value back
 * through GetState.
 */
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 抽象被观察目标
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ObserverSubject<T> 
    {
        private T SubjectState;

        List<Observer<T>> Observers = new List<Observer<T>>();

        public void Attach(Observer<T> theObserver)
        {
            // No duplicate check: an observer attached twice is updated twice per notification.
            Observers.Add(theObserver);
        }
        public void Detach(Observer<T> theObserver)
        {
            // Remove drops only the first occurrence of the observer.
            Observers.Remove(theObserver);
        }
        public void Notify()
        {
            foreach (var item in Observers)
            {
                item.Update();
            }
        }
        public void SetState(T State)
        {
            SubjectState = State;
            Notify();
        }
        public T GetState()
        {
            return SubjectState;
        }
    }
    /// <summary>
    /// 具体被观察者
    /// </summary>
    public class ConcreteSubject : ObserverSubject<string>
    {

    }
}
