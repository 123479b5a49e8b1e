/*
 * Enemy that every six seconds hides its sprite and clears its hp text for three seconds, driven
 * by a reactive isFade flag.
 */
using System;
using QFramework;
using UniRx;
using UnityEngine;
using valneza.com;

public class EnemyFade : Enemy
{

    private BoolReactiveProperty isFade;
    
    //无敌CD
    private float InvincibleCD = 6f;
    //维持时间
    private float SaveTime = 3f;
    
    public EnemyFade()
    {
    }
    
    void Awake()
    {
        AwakeUpdate();
    }
    
    protected override void AwakeUpdate()
    {
        base.AwakeUpdate();
        //开始隐身
        isFade = new BoolReactiveProperty(false);
        // The subscription fires at once with false, so the sprite starts enabled; only the hide
        // branch clears the hp text.
        isFade.Subscribe(isFade =>
            {
                if (isFade)
                {
                    hpText.text = string.Empty;
                    sr.enabled = false;
                }
                else
                {
                    sr.enabled = true;
                }
            })
            .AddTo(this);
        
        Observable
            .Interval(TimeSpan.FromSeconds(InvincibleCD))
            .Subscribe(_ =>
            {
                StartFade();
            })
            .AddTo(this);
    }

    /// <summary>
    /// 开始隐身
    /// </summary>
    void StartFade()
    {
        isFade.Value = true;
        // The three-second restore is scheduled only while the object is active in the hierarchy.
        if (gameObject.activeInHierarchy == true)
        {
            this.Delay(SaveTime, (() =>
            {
                isFade.Value = false;
            }));
        }
    }
    
}
