/*
 * Base state holding its owner and an optional enter callback; UpdateAction is left to subclasses.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class IState
    {
        public delegate void EnterDelegate();
        /// <summary>
        /// 初始化时对象
        /// </summary>
        protected StateOwned stateOwned;
        public EnterDelegate enterDelegate;

        public IState(StateOwned stateOwned, EnterDelegate enterDelegate)
        {
            this.stateOwned = stateOwned;
            this.enterDelegate = enterDelegate;
            // The callback runs inside the base constructor, so it fires before any subclass
            // constructor body and before the owner's SetState.
            if (this.enterDelegate != null)
            {
                //委托不为空，执行该委托
                enterDelegate();
            }
        }

        public abstract void UpdateAction();
    }
}
