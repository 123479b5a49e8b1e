using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    public class ConcreteIterator<T> : IEnumerator
    {
        private int index;

        private ConcreteList<T> _list;
        public ConcreteIterator(ConcreteList<T> list)
        {
            _list = list;
            index = -1;
        }
        /// <summary>
        /// Reads at the current index; valid after MoveNext has returned true.
        /// </summary>
        public object Current
        {
            get
            {
                return _list.GetElement(index);
            }
        }

        /// <summary>
        /// Moves to the next element and reports whether it is within the list.
        /// </summary>
        public bool MoveNext()
        {
            Next();
            if (index < _list.Length)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            index = -1;
        }
        /// <summary>
        /// 下一个
        /// </summary>
        public void Next()
        {
            // Stops at Length, so index never goes past the list size.
            if (index < _list.Length)
            {
                index++;
            }
        }
    }
}
