/*
 * Defines two abstract products, YaJia and YaBo, each with a Nanjing and a Jiangxi subclass whose
 * Print logs a fixed line. A generic factory base has one abstract creator per product type.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class YaJia
    {
        public abstract void Print();
    }
    public abstract class YaBo
    {
        public abstract void Print();
    }
    
    public class NanjingYaJia:YaJia
    {
        public override void Print()
        {
            Debug.Log("南京的鸭架");
        }
    }
    public class NanjingYaBo:YaBo
    {
        public override void Print()
        {
            Debug.Log("南京的鸭脖");
        }
    }
    
    public class JiangxiYaJia:YaJia
    {
        public override void Print()
        {
            Debug.Log("江西的鸭架");
        }
    }
    public class JiangxiYaBo:YaBo
    {
        public override void Print()
        {
            Debug.Log("江西的鸭脖");
        }
    }

    /// <summary>
    /// The type-argument order sets the return types: NanjingGongChang, built on
    /// &lt;YaBo,YaJia&gt;, returns a NanjingYaBo from CreateChild1 and a NanjingYaJia from
    /// CreateChild2.
    /// </summary>
    public abstract class AbstractFactoryPattern<Tparent1,Tparent2>
    {
        public abstract Tparent1 CreateChild1();
        public abstract Tparent2 CreateChild2();
        
    }

    public class NanjingGongChang:AbstractFactoryPattern<YaBo,YaJia>
    {
        public override YaBo CreateChild1()
        {
            return new NanjingYaBo();
        }

        public override YaJia CreateChild2()
        {
            return new NanjingYaJia();
        }
    }
}
