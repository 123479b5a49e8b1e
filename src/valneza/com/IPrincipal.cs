/*
 * Base link in a chain of handlers. Each link holds a comparable range limit and the next handler,
 * and subclasses decide in Request whether to call Action or pass the request on.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class IPrincipal<T> : IQuest<T> where T :struct,System.IComparable<T>
    {
        protected T range;
        protected IPrincipal<T> NextPrincipal;

        public IPrincipal(T range,IPrincipal<T> nextPrincipal)
        {
            this.range = range;
            this.NextPrincipal = nextPrincipal;
        }
        /// <summary>
        /// 解决请求
        /// </summary>
        public abstract void Action();
        /// <summary>
        /// Empty here, so a subclass that does not override Request drops every request.
        /// </summary>
        public override void Request(T theRange)
        {
           
        }
    }
}
