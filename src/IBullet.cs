/*
 * The base for pooled bullets. Init stores direction, speed limits, damage and crit/stun flags and
 * then starts flight, which by default tweens 10.5 units along the direction and recycles when the
 * tween completes. Start records the scale and installs the trigger and size hooks, while Update
 * forwards to UpdateItem; subclasses override these hooks. The default trigger handler recycles on
 * the first enemy or recycle wall it meets, applying damage and flags to enemies. RecycleObject
 * here only stops the tween and leaves despawning to subclasses.
 */
using DG.Tweening;
using QFramework;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using valneza.com;

public class IBullet : MonoBehaviour
{
    bool IsCrit;
    bool IsStun;
    protected Vector3 Dir;
    protected Vector3 InitPos;
    protected Tween tween;
    protected float InitScale;
    protected bool IsTween;
    protected bool isIgnoreSpeedFixed;
    protected Ease ease = Ease.Linear;
    protected float flySpeed = 3.8f;
    protected LongReactiveProperty demage = new LongReactiveProperty(10);
    protected float bigRatio = 1.5f;
    protected float InitSpeed = 5;
    protected float LimitSpeed = 3.6f;
    protected float FlySpeed
    {
        get
        {
            // Speed-fixed bullets ignore upgrades; the others get a speed from UpgradeSystem based
            // on InitSpeed, LimitSpeed and IsTween.
            if (isIgnoreSpeedFixed) { return 5; }
            return MonoSingleton<UpgradeSystem>.Instance.GetFixedBulletSpeed(InitSpeed, LimitSpeed, 250, IsTween);
        }
        set
        {
            flySpeed = value;
        }
    }
    /// <summary>
    /// Start runs once per object, not once per pool spawn, so handlers subscribed here persist
    /// across reuse.
    /// </summary>
    private void Start()
    {
        InitScale = transform.localScale.x;
        TriggerSet();
        ChangeBig();
    }
    protected void Update()
    {
        UpdateItem();
    }
    protected virtual void UpdateItem()
    {

    }
    protected virtual void ChangeBig()
    {

    }

    protected virtual void HitEffect()
    {
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectRoundHitBlue", transform.position, Quaternion.identity);
    }

    protected virtual void FlyAnimation()
    {
        // FlySpeed is the tween duration, so a larger value gives a slower bullet.
        tween = transform.DOMove(InitPos + Dir.normalized * (10.5f ), FlySpeed).SetEase(ease).OnComplete(() =>
        {
            RecycleObject();


        });
    }
    protected virtual void BulletFly()
    {
        FlyAnimation();
    }

    protected virtual void TriggerSet()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                // Recycling happens first, so the tween is stopped before damage is applied.
                RecycleObject();
                Enemy enemy = a.GetComponent<Enemy>();
                HitEffect();
                enemy.BeInjured(demage.Value);
                enemy.IsCrit.Value = IsCrit;
                enemy.IsStunRate.Value = IsStun;
            }
            else if (a.CompareTag("RecycleObjectWall"))
            {
                RecycleObject();
            }
        }).AddTo(this);
    }

    protected void BombTrigger(GameObject go)
    {
        HitEffect();
        RecycleObject();
        go.GetComponent<IBullet>().RecycleObject();
    }

     public virtual void Init(Vector3 dir,float InitflySpeed, Vector3 InitPos , long demage = 10,bool IsCrit = false,bool IsStun = false,bool isTween =false,float  LimitSpeed =1)
    {
        Dir = dir;
        InitSpeed = InitflySpeed;
        this.InitPos = InitPos;
        this.demage.Value = demage;
        this.IsCrit = IsCrit;
        this.IsStun = IsStun;
        IsTween = isTween;
        this.LimitSpeed = LimitSpeed;
        // Flight starts inside Init, so every field must be assigned before this call.
        BulletFly();
    }

    public virtual void RecycleObject()
    {
        if (tween != null)
        {
            tween = tween.StopTween();
        }

    }



}
