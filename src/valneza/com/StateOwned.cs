/*
 * Owner of a current state: SetState replaces the state and UpdateAction delegates to it. SetState
 * must run first, since UpdateAction calls the state without a null check.
 */
using UnityEngine;
using valneza.com;

namespace valneza.com
{
    /// <summary>
    /// 抽象状态拥有者
    /// </summary>
    public abstract class StateOwned : MonoBehaviour
    {
        public IState CurrentState;
        public void SetState(IState state)
        {
            CurrentState = state;
        }
        public void UpdateAction()
        {
            this.CurrentState.UpdateAction();
        }
    }

    /// <summary>
    /// 拥有者状态
    /// </summary>
    public class JutiOwned : StateOwned
    {
    }
}
