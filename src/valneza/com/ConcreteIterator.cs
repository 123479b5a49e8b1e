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
            index = 0;
        }
        /// <summary>
        /// Reads at the current index; valid only while index is below Length.
        /// </summary>
        public object Current
        {
            get
            {
                return _list.GetElement(index);
            }
        }

        /// <summary>
        /// Reports whether index is within the list without moving it; only Next advances.
        /// </summary>
        public bool MoveNext()
        {
            if (index < _list.Length)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            index = 0;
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
