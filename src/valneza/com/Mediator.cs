/*
 * Mediator that moves counts between two participants. AWin adds the amount to A and subtracts it
 * from B, and BWin does the reverse, so the sum of both counts stays the same.
 */
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 抽象中介者
    /// </summary>
    public abstract class Mediator
    {
        protected MiniSystem miniSystemA;
        protected MiniSystem miniSystemB;

        public Mediator(MiniSystem miniSystemA, MiniSystem miniSystemB)
        {
            this.miniSystemA = miniSystemA;
            this.miniSystemB = miniSystemB;
        }
        internal void BWin(int count)
        {
            // Example: with A and B both at 0, BWin(5) leaves B at 5 and A at -5; nothing prevents
            // a count from going negative.
            miniSystemB.count += count;
            miniSystemA.count -= count;

        }

        internal void AWin(int count)
        {
            miniSystemB.count -= count;
            miniSystemA.count += count;
        }
    }
    public class RealMediator : Mediator
    {
        public RealMediator(MiniSystem a, MiniSystem b) : base(a, b)
        {
        }
    }
}
