/*
 * Base component for player weapons. A fixed-step countdown calls the virtual WeaponFire once per
 * FireCD while CanFire is true, and LateUpdate forwards to the LateUpdateItem hook. Init must run
 * before the first FixedUpdate, because it sets the interval and takes CanFire from the parent's
 * MyPlayerCtrl.IsMove.
 */
using UnityEngine;
using Lean.Pool;
using DG.Tweening;
using QFramework;
using valneza.com;
using UniRx;

public class IWeapon:MonoBehaviour
{
	#region 变量
    [HideInInspector]public IntReactiveProperty WeaponLv = new IntReactiveProperty(1);
    public BoolReactiveProperty CanFire;
    [HideInInspector]public long Demage;
    protected Vector3 bulletDir;
    protected Vector3 SpwanOffset=Vector3.zero;//生成子弹位置偏移量
    protected float flySpeed = 3;//子弹飞行速度
    protected float FireCD = 1;//发射子弹时间间隔
    protected float FireCDTimer;//发射子弹时间间隔定时器
    protected int WeaponID;//种类ID
    private MyPlayerCtrl myPlayerCtrl;
    private float DemageRange;
    #endregion

    #region 方法
    /// <summary>
    /// Recomputed on each read from UpgradeSystem, using WeaponID, the stun-and-crit and open-fire
    /// flags and a base of 1000.
    /// </summary>
    public long AssistantDemage {
        get 
        {
            return MonoSingleton<UpgradeSystem>.Instance.GetFixedAssistantWeaponDamage
            (WeaponID, ALLEVEX.Instance.IsStunAndCrit.Value, ALLEVEX.Instance.IsOpenFire.Value, 1000L);
        }
        set { _AssistantDemage = value; }
    }
    long _AssistantDemage;
    
    
    public virtual void WeaponFire()
	{
		
	}

    protected virtual void FixedUpdate()
    {
        if (CanFire.Value)
        {
            // The timer equals FireCD only right after Init or a reset. With FireCD 0.4 and a 0.02
            // step, the weapon fires, counts down for about 20 steps, resets once the timer is
            // below zero, and fires again on the next step.
            if (FireCDTimer == FireCD)
            {
                WeaponFire();
            }

            FireCDTimer -= Time.fixedDeltaTime;
            if (FireCDTimer < 0)
            {
                FireCDTimer = FireCD;
            }
        }
    }

    public void Init(float FireCD)
    {
        this.FireCD = FireCD;
        FireCDTimer = this.FireCD;
        if (myPlayerCtrl == null)
        {
            myPlayerCtrl = transform.parent.GetComponent<MyPlayerCtrl>();
        }
        CanFire = myPlayerCtrl.IsMove;
    }

    public void LateUpdate()
    {
        LateUpdateItem();
    }
    public virtual void LateUpdateItem(){}
    #endregion
}
