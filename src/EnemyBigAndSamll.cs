/*
 * Enemy that every 3.8 seconds randomly grows to 1.2 times or shrinks to 0.7 times its starting x
 * scale, tweening over one second.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using valneza.com;

public class EnemyBigAndSamll : Enemy
{
    bool isChangeBig = false;

    float cd = 3.8f;

    float bigRatio = 1.2f;//增大的倍数

    float smallRatio = 0.7f;//缩小的倍数
    
    public EnemyBigAndSamll()
    {
    }
    
    void Awake()
    {
        AwakeUpdate();
        // Targets multiply this stored x scale, so sizes never compound: 1 gives 1.2 or 0.7.
        InitScale = transform.localScale.x;
    }
    
    protected override void AwakeUpdate()
    {
        base.AwakeUpdate();
        
        Observable
            .Interval(TimeSpan.FromSeconds(cd))
            .Subscribe(_ =>
            {
                ChangeScale();
            })
            .AddTo(this);
    }

    void ChangeScale()
    {
        // The flag from MyTool.GetRuleThing decides the direction: true grows, false shrinks.
        isChangeBig = MyTool.GetRuleThing(new bool[] {true, false}, "EnemyBigAndSamll");
        if (isChangeBig)
        {
            // DOScale with a single float sets all three axes to that value.
            transform.DOScale( InitScale * bigRatio , 1f);
        }
        else
        {
            transform.DOScale(InitScale * smallRatio , 1f);
        }
    }

}
