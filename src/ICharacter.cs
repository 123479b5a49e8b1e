/*
 * Base class for Enemy and MyPlayer holding the fields they share: death flag, maximum HP
 * defaulting to 2, scale, invincibility and speed.
 */
using QFramework;
using UnityEngine;

using UniRx;
using UnityEngine.UI;

public class ICharacter : MonoBehaviour,IMsgSender,IMsgReceiver
{

    protected IReadOnlyReactiveProperty<bool> IsDead;
    protected long MaxHP =2;
    protected float InitScale;
    public bool IsInvincible=false;
    public float MoveSpeed;

    public ICharacter()
    {
    }
}
