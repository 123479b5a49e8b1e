/*
 * Builds a composite tree in which every node stores a value; a Composite keeps an ordered child
 * list and a Leaf keeps none. Operation on a Composite logs its own value and then runs each
 * child's Operation in insertion order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    public abstract class IComponent<T>
    {
        protected T value;

        /// <summary>
        /// These defaults do nothing or return null, so calling Add, Remove or GetChild on a Leaf
        /// has no effect and yields null.
        /// </summary>
        public virtual void Add(IComponent<T> theComponent)
        {
            
        }
        public virtual void Remove(IComponent<T> theComponent)
        { 
        }
        
        public virtual IComponent<T> GetChild(int index) {
            return null;
        }
        public  abstract void Operation();//方法没有返回值

    }

    public class StrComposite : Composite<string>
    {
        public StrComposite(string k):base(k)
        {
            
        }
    }
    public class StrLear : Leaf<string>
    {
        public StrLear(string k):base(k)
        {
            
        }
    }

    public class Composite<T>:IComponent<T>
    {
        List<IComponent<T>> Childs = new List<IComponent<T>>();

        public Composite(T value)
        {
            this.value = value;
        }

        /// <summary>
        /// Traversal is depth-first: a root "a" with leaf "b" and a composite "c" holding leaf "d"
        /// logs Composite[a], Leaf[b], Composite[c], Leaf[d].
        /// </summary>
        public override void Operation()
        {
            Debug.Log("Composite["+value+"]");
            foreach(IComponent<T> child in Childs) {
                child.Operation();
            }
        }

        public override void Add(IComponent<T> theComponent) {
            Childs.Add(theComponent);
        }

        public override void Remove(IComponent<T> theComponent) {
            // Removes the first matching child by reference equality, since no node type here
            // overrides Equals; an absent child is ignored.
            Childs.Remove(theComponent);
        }

        public override IComponent<T> GetChild(int index) 
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
            return Childs[index];
        }
    }
    
    public class Leaf<T>:IComponent<T>
    {
        public Leaf(T value)
        {
            this.value = value;
        }

        public override void Operation()
        {
            Debug.Log("Leaf["+value+"]");
        }
    }

    
}
