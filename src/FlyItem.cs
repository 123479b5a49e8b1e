/*
 * Flies a pooled pickup to a UI spot shortly after it is enabled. On arrival it sends a logic
 * message, plays a sound and despawns itself to LeanPool. The screen targets are world points
 * converted with the main camera once, in Awake. Coins go to the ALLEVEX small-mode target or to
 * the first fixed point, physical power goes to the second point, and diamonds do nothing. Each
 * flight waits a random delay of up to half of Consts.FlyTime, so a batch arrives spread out.
 */
using QFramework;
using UnityEngine;
using Lean.Pool;
using valneza.com;
using System;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;

public class FlyItem : MonoBehaviour, IMsgSender
{
    #region 成员变量
    public COSTTYPE costType;
    PropFlyToUI PropFlyToUI;
    RandomDelayOpenAnimation RandomDelayOpenAnimation;
    [HideInInspector] public bool IsSmallCoinMode = false;
    Vector2 screenPos1;
    Vector2 screenPos2;
    Vector2 screenPos3;
    #endregion

    #region 生命周期函数


    private void Awake()
    {
        PropFlyToUI = GetComponent<PropFlyToUI>();
        // Only coin items fetch RandomDelayOpenAnimation, so costType must be set before Awake;
        // the coin branch of StartAllFlow depends on it.
        if (costType == COSTTYPE.GoldCoin)
            RandomDelayOpenAnimation = GetComponent<RandomDelayOpenAnimation>();
        screenPos1 = Camera.main.WorldToScreenPoint(new Vector3(-2.462f, 4.674f));
        screenPos2 = Camera.main.WorldToScreenPoint(new Vector3(-1.135f, 4.674f));
        screenPos3 = Camera.main.WorldToScreenPoint(new Vector3(0.238f, 4.674f));
    }
    private void OnEnable()
    {
        // The flow starts 0.05 seconds after each enable, so values set right after spawning, such
        // as IsSmallCoinMode, are in place when it reads them.
        this.Delay(0.05f, () =>
        {
            StartAllFlow();
        });
    }






    public void StartAllFlow()
    {
        switch (costType)
        {
            case COSTTYPE.GoldCoin:
                RandomDelayOpenAnimation.StartDelay();
                this.Delay(UnityEngine.Random.Range(0, Consts.FlyTime / 2), () =>
                {
                    if (IsSmallCoinMode)
                    {
                        PropFlyToUI.StartFly(ALLEVEX.coinflyUITargetSmall.x, ALLEVEX.coinflyUITargetSmall.y, () =>
                        {
                            // Small mode sends CoinFlyOverMSGSmall, which FightEarningImage
                            // listens for; normal mode sends CoinFlyOverMSG.
                            this.SendLogicMsg(Consts.CoinFlyOverMSGSmall);
                            //播放飞到金币UI的音效
                            ALLEVEX.Instance.PlaySound("sfx_coin_single2");
                            LeanPool.Despawn(gameObject, 0f);
                        }, Consts.FlyTime, true);
                    }
                    else
                    {
                        PropFlyToUI.StartFly(screenPos1.x, screenPos1.y, () =>
                        {
                            this.SendLogicMsg(Consts.CoinFlyOverMSG);
                            //播放飞到金币UI的音效
                            ALLEVEX.Instance.PlaySound("sfx_coin_single2");
                            LeanPool.Despawn(gameObject, 0f);
                        }, Consts.FlyTime, true);
                    }
                });
                break;
            case COSTTYPE.PhysicalPower:
                this.Delay(UnityEngine.Random.Range(0, Consts.FlyTime / 2), () =>
                {
                    PropFlyToUI.StartFly(screenPos2.x, screenPos2.y, () =>
                    {
                        // Physical power reuses the coin sound on arrival.
                        this.SendLogicMsg(Consts.PhysicalPowerFlyOverMSG);
                        ALLEVEX.Instance.PlaySound("sfx_coin_single2");
                        LeanPool.Despawn(gameObject, 0f);
                    }, Consts.FlyTime, true);
                });
                break;
            case COSTTYPE.Diamond:
                break;
        }
    }

    #endregion
}
