/*
 * Defines two product hierarchies, Fruit and Car, whose subclasses log their names. A generic
 * simple factory maps three configured names to three concrete child types. Each concrete factory
 * fixes the types through its type arguments and takes the matching names through its constructor.
 */
using System;
using UnityEngine;

namespace valneza.com
{
    public abstract class Fruit
    {
        public abstract void PrintName();
    }
    public class Apple:Fruit
    {
        public override void PrintName()
        {
            Debug.Log("apple");
            
        }
    }
    
    
    public class Banana:Fruit
    {
        public override void PrintName()
        {
            Debug.Log("Banana");
            
        }
    }


    public abstract class Car
    {
        public abstract void PrintName();
    }
    public class Audi:Car
    {
        public override void PrintName()
        {
            Debug.Log("Audi");
            
        }
    }
    
    
    public class Byd:Car
    {
        public override void PrintName()
        {
            Debug.Log("Byd");
            
        }
    }
    
    
    public class Bmw:Car
    {
        public override void PrintName()
        {
            Debug.Log("Bmw");
            
        }
    }

    /// <summary>
    /// Each child type must derive from Tparent and have a public parameterless constructor, so
    /// that CreateChild can build it with new.
    /// </summary>
    public abstract class SimpleFactoryPattern<Tparent,Tchild1,Tchild2,Tchild3>
        where Tparent:class
        where Tchild1:Tparent, new()
        where Tchild2:Tparent, new()
        where Tchild3:Tparent, new()
    {
        protected string childClassName1;
        protected string childClassName2;
        protected string childClassName3;

        protected SimpleFactoryPattern(string childClassName1, string childClassName2,string childClassName3)
        {
            this.childClassName1 = childClassName1;
            this.childClassName2 = childClassName2;
            this.childClassName3 = childClassName3;
        }
        /// <summary>
        /// Compares the requested name against the three stored names in order, using
        /// case-sensitive ordinal equality, and builds the first match. A name matching none
        /// returns null, and a null request throws NullReferenceException. Example: a car factory
        /// built with "audi", "byd", "bmw" gives a Byd for "byd" and null for "BYD".
        /// </summary>
        public Tparent CreateChild(string createChildClassName)
        {
            if(createChildClassName.Equals(childClassName1))
            {
                return new Tchild1();
            }
            if (createChildClassName.Equals(childClassName2))
            {
                return new Tchild2();
            }

            if (createChildClassName.Equals(childClassName3))
            {
                return new Tchild3();
            }

            return null;
        }
    }
    public class CarSimpleFactoryPattern : SimpleFactoryPattern<Car,Audi,Byd,Bmw>
    {
        public CarSimpleFactoryPattern(string childClassName1, string childClassName2,string childClassName3) : base(childClassName1, childClassName2, childClassName3)
        {
        }
    }
    
    /// <summary>
    /// Banana fills both the second and third slots, so either of the last two names yields a
    /// Banana.
    /// </summary>
    public class FruitSimpleFactoryPattern : SimpleFactoryPattern<Fruit,Apple,Banana,Banana>
    {
        public FruitSimpleFactoryPattern(string childClassName1, string childClassName2,string childClassName3) : base(childClassName1, childClassName2, childClassName3)
        {
        }
    }
}
