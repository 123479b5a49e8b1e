/*
 * Visitor base, plus a visitor that simply asks each visited element to print itself.
 */
namespace valneza.com
{
    public abstract class IVisitor
    {
        public abstract void Visit(IElement element);
    }
    /// <summary>
    /// 打印对象
    /// </summary>
    public class DayingVisitor : IVisitor
    {
        public override void Visit(IElement element)
        {
            element.Print();
        }
    }
}
