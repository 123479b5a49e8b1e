/*
 * Player ship whose health is a reactive value that drives the game flow. Awake sets up the
 * stealth component to toggle invincibility, sets the maximum HP, creates HP at that maximum and
 * subscribes to its changes. Each loss flashes the hurt effect, reaching 1 asks for the
 * resurrection panel once per run, and reaching 0 sends the lose message and triggers Die. During
 * the fight state, trigger contacts deal damage from enemies or consume props. Logic messages for
 * resurgence, losing, winning and returning to the main menu refill HP, move the ship or remove it
 * from play.
 */
using System;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using QFramework;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using valneza.com;

public class MyPlayer : ICharacter
{
    public LongReactiveProperty HP;
    private float samllRatio = 0.52f;

    private GraduallyStealth GraduallyStealth;
    private Transform UFO;
    private Transform MainWeaponUFO;
    private bool CanResurrection = true;

    private void Awake()
    {
        UFO = transform.Find("UFO");
        MainWeaponUFO = transform.Find("MainWeaponUFO");
        GraduallyStealth = GetComponent<GraduallyStealth>();
        
        // The two callbacks passed to GraduallyStealth set and clear IsInvincible, so BeInjured
        // ignores hits between those calls.
        GraduallyStealth.Init(new Action(() =>
        {
            IsInvincible = true;
        }),new Action(() =>
        {
            IsInvincible = false;
        }),0.05f,0.95f,true);

        // Init must run before HP is created, because HP starts from MaxHP, and InitScale is read
        // from the scale the ship has at this point.
        Init(Consts.MyPlayerMaxHp, 0.006f);

        HP = new LongReactiveProperty(this.MaxHP);

        // IsDead is true whenever HP is zero or less, and Die runs each time it changes to true.
        IsDead = HP.Select(value => value <= 0).ToReactiveProperty();

        IsDead.Subscribe(isDie =>
        {
            if (isDie)
            {
                Die();
            }
        });

        //碰撞检测 物理检测  
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (MonoSingleton<GameLoop>.Instance.ReturnNowGameState()==GameState.GameFightState)
            {
                //碰撞的是怪物
                if (a.gameObject.CompareTag("Enemy"))
                {
                    // Each enemy contact costs exactly one point, and only during the fight state.
                    BeInjured(1);
                }
                //碰到了道具
                else if (a.gameObject.CompareTag("Prop"))
                {
                    var prop = a.gameObject.GetComponent<MyProp>();
                    // The prop runs its own effect first and is then sent with the EatProp message
                    // to other listeners.
                    prop.Executed();
                    MsgDispatcher.SendLogicMsg(this,Consts.EatProp,prop);
                }
            }
         
        });
        //生命值变化监听
        HP.Skip(1).Subscribe(num =>
        {
            // Skip(1) ignores the starting value. The hurt flash shows for every change except a
            // refill to MaxHP and the drop to 0. With a maximum of 3: 3 to 2 flashes; 2 to 1
            // flashes and asks for resurrection; a resurgence click refills to 3 and clears
            // CanResurrection; the next fall to 1 asks nothing, so the fall to 0 ends the game.
            if (num != MaxHP && num!=0)
                HurtEffect();
            //生命值为1(复活状态)并且还可复活时进入复活面板
            if (num == 1)
            {
                if (CanResurrection)
                {
                    MsgDispatcher.SendLogicMsg(this,Consts.GameResurgenceStateEnter);
                }

            }
            //生命值为0，游戏结束
            else if (num == 0)
            {
                // Sending GameLoseEnter also reaches GameLoseEnterCallBack, registered below,
                // which calls Die as well.
                MsgDispatcher.SendLogicMsg(this,Consts.GameLoseEnter);
            }
        });
        MsgDispatcher.RegisterLogicMsg(this,Consts.ClickToResurgence,ClickToResurgenceCallBack);
        MsgDispatcher.RegisterLogicMsg(this,Consts.GameLoseEnter,GameLoseEnterCallBack);
        MsgDispatcher.RegisterLogicMsg(this,Consts.GameWinEventEnter,FlyToPeak);
        MsgDispatcher.RegisterLogicMsg(this,Consts.GameMainMenuEnter,ResetPlayerData);//从游戏进入主菜单调用
    }

    void Update()
    {
        //主要武器连带炮台显示
        if (MonoSingleton<GameLoop>.Instance.ReturnNowGameState()==GameState.GameFightState)
        {
            // This runs every frame in the fight state; ShowUFO and HideUFO call SetActive only
            // when the active state differs, so the repeated calls change nothing in most frames.
            if (ALLEVEX.Instance.IsCallWingman.Value)
            {
                ShowUFO();
            }
            else
            {
                HideUFO();
            }
            //吃上升药丸变小//主角变小道具
            if (ALLEVEX.Instance.IsToReduceThePills.Value)
            {
                // The scale is derived from the InitScale captured in Init, so with InitScale 1
                // the ship is 0.52 while the pill effect is active and returns to 1 when it ends.
                transform.localScale = Vector3.one * InitScale *  samllRatio;
            }
            else
            {
                transform.localScale = Vector3.one * InitScale;
            }
        }
    }

    void FlyToPeak(params object[] obj)
    {
        // Moves the ship up 11 units over 2.2 seconds with DOTween's InOutBack ease.
        transform.DOMoveY(transform.position.y + 11f, 2.2f).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            
        });
    }
    

    void ResetPlayerData(params object[] obj)
    {
        // Returning to the main menu re-arms the one-time resurrection, refills HP and puts the
        // ship back at ALLEVEX.playerPos.
        CanResurrection = true;
        ResumeToMaxHp();
        transform.position = ALLEVEX.playerPos;
    }

    void GameLoseEnterCallBack(params object[] obj)
    {
        Die();
    }

    void ClickToResurgenceCallBack(params object[] obj)
    {
        
        ResumeToMaxHp();
        // After this, resurrection stays unavailable until ResetPlayerData re-arms it.
        CanResurrection = false;
    }

    void ResumeToMaxHp()
    {
        HP.Value = MaxHP;
    }

    
    public void Init(long maxHp, float moveSpeed = 0.006f)
    {
        MoveSpeed = moveSpeed;
        InitScale = transform.localScale.x;
        MaxHP = maxHp;
    }

    public void HurtEffect()
    {
        GraduallyStealth.StartGraduallyStealth(); 
    }

    public void BeInjured(long demage)
    {
        if (IsInvincible)
        {
            return;
        }
        HP.Value -= demage;
        // HP.Value is assigned twice, so subscribers first see the raw difference and then the
        // value clamped at 0.
        HP.Value = Math.Max(0,HP.Value);
    }

    public void Die()
    {
        ///play die anima
        ALLEVEXFactorys.GetAssetFactory()
                .LoadEffect("EffectMysticExplosionWhite",transform.position,Quaternion.Euler(new Vector3(90,0,0)));
        // The ship is not deactivated; it is moved to (20, 20), outside the ±2.69 by ±4.85 area
        // that MyPlayerCtrl clamps to, and its components stay active.
        transform.position=new Vector3(20,20,0);
    }

    /// <summary>
    /// 显示随从武器
    /// </summary>
    public void ShowUFO()
    {
        if (!MainWeaponUFO.gameObject.activeInHierarchy)
        {
            MainWeaponUFO.gameObject.SetActive(true);
        }
        if (!UFO.gameObject.activeInHierarchy)
        {
            UFO.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 隐藏随从武器
    /// </summary>
    public void HideUFO()
    {
        if (MainWeaponUFO.gameObject.activeInHierarchy)
        {
            MainWeaponUFO.gameObject.SetActive(false);
        }
        if (UFO.gameObject.activeInHierarchy)
        {
            UFO.gameObject.SetActive(false);
        }
    }
}
