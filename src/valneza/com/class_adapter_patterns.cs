/*
 * AdapterPattern exposes Target.Request by forwarding it to SpecificRequest on an Adaptee of type
 * T that it creates for itself; PowerAdapter applies this to TwoHole.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class Target
    {
        public abstract void Request();
    }

    public abstract class Adaptee
    {
        public void SpecificRequest()
        {
            Debug.Log("SpecificRequest");
        }
    }

    public class TwoHole:Adaptee
    {
        
        
    }
    public class PowerAdapter:AdapterPattern<TwoHole>
    {
        
    }
    public abstract class AdapterPattern<T>:Target where T:Adaptee,new ()
    {
        private T adaptee = new T();
        public override void Request()
        {
            adaptee.SpecificRequest();
        }
    }
}
