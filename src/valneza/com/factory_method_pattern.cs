/*
 * A generic factory base with one abstract create method; BananadFactoryMethod implements it by
 * returning a new Banana on each call.
 */
namespace valneza.com
{
    public abstract class FactoryMethodPattern<Tparent> where Tparent:class
    {
        public abstract Tparent CreateChild();
    }

    public class BananadFactoryMethod : FactoryMethodPattern<Fruit>
    {
        public override Fruit CreateChild()
        {
            return new Banana();
        }
    }
}
