/*
 * Plays the GameObjectChangeBigToNormal animation each time a CoinFlyOverMSGSmall logic message
 * arrives; small-mode flying coins send that message when they land.
 */
using UnityEngine.UI;
using UnityEngine;
using valneza.com;
using QFramework;
using Lean.Pool;
using DG.Tweening;

public class FightEarningImage : MonoBehaviour, IMsgReceiver
{
    GameObjectChangeBigToNormal GameObjectChangeBigToNormal;

    private void Awake()
    {
        GameObjectChangeBigToNormal = GetComponent<GameObjectChangeBigToNormal>();
        MsgDispatcher.RegisterLogicMsg(this, Consts.CoinFlyOverMSGSmall, ReceiveMsg);
    }

    private void ReceiveMsg(object[] obj)
    {
        GameObjectChangeBigToNormal.Animation();
    }

}
