/*
 * Splits content into shared flyweights and unshared objects. Shared flyweights carry a Content
 * value and an Operator that logs it. Unshared objects carry their own UnsharedContent plus an
 * optional reference to one shared flyweight. Operator on an unshared object logs its own content
 * and, when a flyweight is attached, that flyweight's content too.
 */
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 可共享对象类
    /// </summary>
    public abstract class Flyweight<T>
    {
        public abstract void Operator();
        public T Content;
        public Flyweight(){ }
        public Flyweight(T Content)
        { 
            this.Content = Content;
        }
        public T GetContent() { 
            return Content;
        }
    }
    
    public class ConcreteFlyweight : Flyweight<string> {
        
        public ConcreteFlyweight(string Content)
            : base(Content)
        {
            
        }
        public ConcreteFlyweight() {
        }
        public override void Operator() {
            Debug.Log("ConcreteFlyweight.Content["+Content+"]");
 
        }
 
    }
    


    /// <summary>
    /// 不可共享对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class UnsharedCoincreteFlyweight<T> {
        /// <summary>
        /// Stays null until SetFlyweight is called; Operator checks for that before reading it.
        /// </summary>
        Flyweight<T> Flyweight;
        public T UnsharedContent;
 
        public UnsharedCoincreteFlyweight(T content)
        {
            this.UnsharedContent = content;
        }
        public UnsharedCoincreteFlyweight() {
            // For string this is null, which string.Format prints as empty, giving
            // "UnsharedCoincreteFlyweight.Content[]".
            this.UnsharedContent = default(T);
        }
 
        public void SetFlyweight(Flyweight<T> theFlyweight) {
            this.Flyweight = theFlyweight;
        }
 
        public  void Operator() {
            string str = string.Format("UnsharedCoincreteFlyweight.Content[{0}]", UnsharedContent);
            // Example: with UnsharedContent "u" and an attached ConcreteFlyweight holding "s", the
            // log is the "Content[u]" text followed by the appended label and "s".
            if (Flyweight!=null) {
                str +="包含了: "+ Flyweight.GetContent();
            }
            Debug.Log(str);
        }
    }
    public class StrUnsharedCoincreteFlyweight : UnsharedCoincreteFlyweight<string>
    {
        public StrUnsharedCoincreteFlyweight()
        {
            
        }
        public StrUnsharedCoincreteFlyweight(string k):base(k)
        {
            
        }
        
        
    }
    
    public class FlyweightFactorStr : FlyweightFactor<ConcreteFlyweight,StrUnsharedCoincreteFlyweight,string>
    {
        public FlyweightFactorStr()
        {
            
        }
        
        
    }
}
