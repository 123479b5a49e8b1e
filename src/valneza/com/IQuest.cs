/*
 * Abstract request entry point taking a value of a comparable struct type, used by the handler
 * chain.
 */
using System;

namespace valneza.com
{
    public abstract class IQuest<T> where T :struct,IComparable<T>
    {
        /// <summary>
        /// 请求描述信息
        /// </summary>
        public abstract void Request(T theRange);
    }
}
