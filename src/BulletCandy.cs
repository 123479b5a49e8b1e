/*
 * A pooled candy bullet that picks its sprite from candySprites and a spin direction through
 * MyTool helpers in Awake. It advances its spin on each update after the base bullet logic. On hit
 * it plays a sound and an effect at a slightly raised position, then returns to the pool.
 */
using System;
using UnityEngine;
using Navigation.PathCurve;
using DG.Tweening;
using UniRx;
using Lean.Pool;

using valneza.com;
public class BulletCandy : IBullet
{
    SpriteRenderer sr;
    AutoRotate2 autoRotate2;
    public BulletCandy()
    {
    }
    private void Awake()
    {
        ease = Ease.InOutBack;
        autoRotate2 = GetComponent<AutoRotate2>();
        sr = GetComponent<SpriteRenderer>();
        // Set only in Awake, so a pooled instance keeps the same sprite and spin direction across
        // reuses.
        sr.sprite = MyTool.GetArrayRandomItem(ALLEVEX.Instance.candySprites);
        bool isAnticlockwise;
        MyTool.GetRandomOneOrNegativeOne(out isAnticlockwise);
        autoRotate2.isAnticlockwise = isAnticlockwise;
    }

    protected override void UpdateItem()
    {
        base.UpdateItem();
        autoRotate2.updatesAnimation();
    }
    protected override void HitEffect()
    {
        ALLEVEX.Instance.PlaySound("Hit_02");
        // The vertical offset is drawn from 0 to 0.05 units.
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectMagicSoftMuzzleGreen", transform.position + new Vector3(0, UnityEngine.Random.Range(0f, 0.05f), 0), Quaternion.identity);

    }
    public override void RecycleObject()
    {
        base.RecycleObject();
        LeanPool.Despawn(gameObject, 0);
    }
}
