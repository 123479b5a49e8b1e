/*
 * Template method: TemplateMethod always runs Operation1 and then Operation2, and subclasses
 * supply the two steps. ChaoCaiTemplate logs two fixed messages in that order.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class TemplateMethodPattern
    {
        protected abstract void Operation1();
        protected abstract void Operation2();
        public void TemplateMethod()
        {
            Operation1();
            Operation2();
        }
    }
    public class ChaoCaiTemplate : TemplateMethodPattern
    {
        protected override void Operation1()
        {
            Debug.Log("放油");
        }
        protected override void Operation2()
        {
            Debug.Log("放菜");
        }
    }
}
