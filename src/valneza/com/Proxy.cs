/*
 * Proxy that creates its real subject up front and forwards Request to it only when ConnectRemote
 * is set; otherwise it just logs. RealProxy fixes the subject type to RealSubject.
 */
using UnityEngine;

namespace valneza.com
{
    public class Proxy<T> where T : Subject, new()
    {
        private T realSubject = new T();

        public bool ConnectRemote { get; set; }

        public Proxy()
        {
            // Starts disconnected, so Request only logs until ConnectRemote is set to true.
            ConnectRemote = false;
        }
        public virtual void Request()
        {
           
            if (ConnectRemote)
            {
                realSubject.Request();
            }
            else
            {
                Debug.Log("Proxy.Request");
            }
        }
    }
    public class RealProxy : Proxy<RealSubject>
    {
        public RealProxy() : base()
        {

        }
    }
}
