/*
 * Keeps the base tween flight and hit handling, adds a hit sound and a fire effect at a slight
 * random height, and despawns after the base stops the tween.
 */
using DG.Tweening;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class BulletRotating : IBullet
{
    protected override void HitEffect()
    {
        ALLEVEX.Instance.PlaySound("Hit_01");
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectMuzzleFireballFire", transform.position + new Vector3(0, UnityEngine.Random.Range(0f, 0.05f), 0), Quaternion.identity);

    }

    public override void RecycleObject()
    {
        base.RecycleObject();
        Lean.Pool.LeanPool.Despawn(gameObject);
    }

}
