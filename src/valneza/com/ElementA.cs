/*
 * Elements for the visitor setup. ElementA prints "A" to the Unity log, and JutiElemntGather fills
 * its list with four ElementA instances as soon as it is constructed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    public class ElementA : IElement
    {
        public override void Print()
        {
            Debug.Log("A");
        }
    }
    public abstract class ElementGather
    {
        public abstract void ObjectStructure();
        protected List<IElement> elements = new List<IElement>();
        public List<IElement> GetElemens
        {
            get
            {
                // Returns the live list, not a copy, so callers can change its contents.
                return elements;
            }
        }
    }
    public class JutiElemntGather : ElementGather
    {
        public JutiElemntGather()
        {
            // Calling ObjectStructure here fills the list before any caller can read GetElemens.
            ObjectStructure();
        }

        public override void ObjectStructure()
        {
            elements.Add(new ElementA());
            elements.Add(new ElementA());
            elements.Add(new ElementA());
            elements.Add(new ElementA());
        }
    }
}
