/*
 * Participants whose count starts at zero and is changed through a mediator. ParterA asks the
 * mediator to credit A and ParterB asks it to credit B. The participant does not pass itself, so
 * the mediator's own references decide which objects change.
 */
namespace valneza.com
{
    public abstract class MiniSystem
    {
        /// <summary>
        /// 申请一次数据
        /// </summary>
        /// <param name="Count">请求数量</param>
        /// <param name="mediator">中介者验证</param>
        public abstract void ChangeCount(int Count,Mediator mediator);
        public MiniSystem()
        {
            count = 0;
        }
        public int count { get; set; }



    }
    public class ParterA : MiniSystem
    {
        public override void ChangeCount(int Count, Mediator mediator)
        {
            mediator.AWin(Count);
        }
    }
    public class ParterB : MiniSystem
    {
        public override void ChangeCount(int Count, Mediator mediator)
        {
            mediator.BWin(Count);
        }
    }
}
