/*
 * A pooled bullet that climbs along its own up axis while its Z rotation swings up to 45 degrees
 * either way on a sine or cosine wave. OnEnable picks one of three sway shapes through
 * MyTool.GetRuleThing, UpdateItem (called from the base Update) moves and then rotates, and
 * RecycleObject resets the phase before despawning.
 */
using UnityEngine;
using valneza.com;

public class BulletCoin : IBullet
{
    int swayPattern;
    float rotateZ;
    float rotateRatio = 45;
    private void Awake()
    {
        // Makes the base FlySpeed getter return 5 instead of the upgrade-based speed.
        isIgnoreSpeedFixed = true;
    }
    private void OnEnable()
    {
        swayPattern = valneza.com.MyTool.GetRuleThing<int>(new int[] { 0, 1, 2 }, "BulletCoin");
    }

    protected override void HitEffect()
    {
        ALLEVEX.Instance.PlaySound("Laser_Shoot13");
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectCandyLiquidExplosionLava", transform.position + new Vector3(0, UnityEngine.Random.Range(0f, 0.05f), 0), Quaternion.identity);
    }
    protected override void BulletFly()
    {
    }
    protected override void UpdateItem()
    {
        transform.Translate(transform.up * Time.deltaTime * FlySpeed ,Space.World);
        if (swayPattern.Equals(0))
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Sin(rotateZ) * rotateRatio));
        }
        else if (swayPattern.Equals(1))
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -Mathf.Sin(rotateZ) * rotateRatio));
        }
        else if (swayPattern.Equals(2))
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Cos(rotateZ) * rotateRatio));
        }
        // The phase grows by 0.1 per frame rather than per second, so a full swing takes about 63
        // frames (2π / 0.1).
        rotateZ += 0.1f;
    }

    public override void RecycleObject()
    {
        // Resetting the phase makes a reused coin start its sway from the beginning of the wave.
        rotateZ = 0;
        base.RecycleObject();
        Lean.Pool.LeanPool.Despawn(gameObject);
    }


}
