/*
 * Separates the caller-facing class from its implementation. AbstractClass forwards both of its
 * calls to whatever Realize object is assigned to its public field, and ChangHong is one
 * implementation that logs a line per call.
 */
using UnityEngine;
using Object = System.Object;

namespace valneza.com
{
    public abstract class AbstractClass
    {
        public Realize Realize;

        public virtual void AbstractFunction1()
        {
            // Realize must be assigned before either call, or a NullReferenceException is thrown.
            this.Realize.RealizeFunction1();
        }
        
        public virtual void AbstractFunction2()
        {
            this.Realize.RealizeFunction2();
        }
    }

    public class JutiControl:AbstractClass
    {
        
    }

    public abstract class Realize
    {
        public abstract void RealizeFunction1();
        public abstract void RealizeFunction2();
    }

    public class ChangHong : Realize
    {
        public override void RealizeFunction1()
        {
            Debug.Log("长虹电视机已经关闭了了");
        }

        public override void RealizeFunction2()
        {
            Debug.Log("长虹电视机已经打开了");
        }
    }
}
