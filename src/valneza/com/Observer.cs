/*
 * Observers of an ObserverSubject. The base Update logs the subject's current state.
 * ConcreteObserver1 instead caches that state and shows it only when ShowState is called, and
 * ConcreteObserver2 logs it with a prefix. An observer must still be attached to the subject to
 * receive Update calls.
 */
using UnityEngine;
using valneza.com;

namespace valneza.com
{
    public abstract class Observer<T>
    {
        //观察者持有被观察者 等效于事件注册
        ObserverSubject<T> subject;
        public Observer(ObserverSubject<T> subject)
        {
            this.subject = subject;
        }
        //观察者的逻辑
        public virtual void Update()
        {
            Debug.Log(subject.GetState());
        }
    }
    /// <summary>
    /// 具体观察者1
    /// </summary>
    public class ConcreteObserver1 : Observer<string>
    {
        /// <summary>
        /// Stays null until the first Update, so ShowState before any notification logs only the
        /// prefix.
        /// </summary>
        string objectState;

        /// <summary>
        /// Kept here as ConcreteSubject because the base field of the same name is private.
        /// </summary>
        ConcreteSubject subject;
        public ConcreteObserver1(ConcreteSubject theSubject) : base(theSubject)
        {
            subject = theSubject;
        }
        //处理逻辑
        public override void Update()
        {
            objectState = subject.GetState();
        }
        public void ShowState()
        {
            Debug.Log("ConcreteObserver1" + objectState);
        }
    }/// <summary>
     /// 具体观察者2
     /// </summary>
    public class ConcreteObserver2 : Observer<string>
    {
        ConcreteSubject subject;
        public ConcreteObserver2(ConcreteSubject theSubject) : base(theSubject)
        {
            subject = theSubject;
        }
        public override void Update()
        {
            Debug.Log("ConcreteObserver2" + subject.GetState());
        }
    }
}
