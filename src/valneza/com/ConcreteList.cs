/*
 * Wraps a List<T> so that foreach over it goes through ConcreteIterator. The iterator walks
 * indices upward from zero, checking each against Length and reading it with GetElement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    public class ConcreteList<T> : IEnumerable
    {
        public List<T> collection;

        public ConcreteList()
        {
            collection = new List<T>();
        }
        public IEnumerator GetEnumerator()
        {
            return new ConcreteIterator<T>(this);
        }
        public int Length => collection.Count;
        public T GetElement(int index)
        {
            // An index outside 0 to Length minus one throws, as List indexing does.
            return collection[index];
        }
    }
}
