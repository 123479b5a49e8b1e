/*
 * Enemy that turns on IsInvincible every six seconds and clears it three seconds later, through an
 * interval tied to its lifetime.
 */
using System;
using QFramework;
using UniRx;
using UnityEngine;
using valneza.com;
//敌人会无敌
public class EnemyInvincible : Enemy
{
    //无敌cd
    private float InvincibleCD = 6f;
    //无敌维持时间
    private float SaveTime = 3f;
    
    public EnemyInvincible()
    {
    }
    
    void Awake()
    {
        AwakeUpdate();
    }
    
    protected override void AwakeUpdate()
    {
        base.AwakeUpdate();
        //开始无敌
        Observable
            .Interval(TimeSpan.FromSeconds(InvincibleCD))
            .Subscribe(_ =>
            {
                StartInvincible();
            })
            .AddTo(this);
    }

    /// <summary>
    /// 开始无敌啦
    /// </summary>
    void StartInvincible()
    {
        IsInvincible = true;
        // The three-second reset is scheduled only while the object is active in the hierarchy.
        if (gameObject.activeInHierarchy == true)
        {
            this.Delay(SaveTime, (() =>
            {
                IsInvincible = false;
            }));
        }

    }
    
}
