/*
 * A homing bullet that hands its movement each frame to a FllowUp component, whose target a child
 * trigger assigns. Awake sets the direction to up and fixes the speed before initialising FllowUp.
 * Recycling clears the target so a reused bullet does not keep chasing an old enemy.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
public class BulletTailAfter : IBullet
{
    FllowUp fllowUp;
    private void Awake()
    {
        fllowUp = GetComponent<FllowUp>();
        FlySpeed = 1.5f;
        Dir = Vector3.up;
        fllowUp.Init(FlySpeed, Dir);
        isIgnoreSpeedFixed = true;
    }
    public override void RecycleObject()
    {
        fllowUp.target = null;
        Lean.Pool.LeanPool.Despawn(gameObject);
    }
    protected override void HitEffect()
    {

        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectTailAfterLaserExplosionRed", transform.position, Quaternion.identity);
    }

    protected override void UpdateItem()
    {
        fllowUp.UpdateItem();
    }
    protected override void BulletFly()
    {
    }

    protected override void TriggerSet()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                RecycleObject();
                Enemy enemy = a.GetComponent<Enemy>();
                HitEffect();
                // Unlike the base handler, this does not set crit or stun flags on the enemy.
                enemy.BeInjured(demage.Value);
            }
            else if (a.CompareTag("RecycleObjectWall"))
            {
                RecycleObject();
            }

        }).AddTo(this);
    }

}
