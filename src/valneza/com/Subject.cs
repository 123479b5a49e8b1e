/*
 * Abstract request target; RealSubject answers by writing a fixed message to the Unity log.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class Subject
    {
        public abstract void Request();
    }
    public class RealSubject : Subject
    {
        public override void Request()
        {
            Debug.Log("RealSubjectRequest");
        }
    }
}
