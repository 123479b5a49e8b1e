/*
 * Base element for the visitor setup; Accept hands the element to the visitor's Visit.
 */
namespace valneza.com
{
    public abstract class IElement
    {
        public virtual void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }
        public abstract void Print();
    }
}
