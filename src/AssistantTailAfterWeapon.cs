/*
 * Tail assistant weapon that every 0.4 seconds spawns a BulletTailAfter straight up from the
 * weapon.
 */
using UnityEngine;
using Lean.Pool;
using DG.Tweening;
using QFramework;
using valneza.com;
using UniRx;

/// <summary>
/// 追踪尾巴
/// </summary>
public class AssistantTailAfterWeapon : IWeapon
{
    private Vector3[] offsets;

    public void Awake()
    {
        WeaponID = 7;
        offsets = new Vector3[]
        {
            new Vector3(0.4f, -0.3f, 0f),   // 右下方
            new Vector3(-0.4f, -0.3f, 0f)   // 左下方
        };
        bulletDir = Vector3.up;
        Init(0.4f);
    }

    public override void WeaponFire()
    {
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletTailAfter", transform.position + SpwanOffset, Quaternion.identity)
            .ApplySelfTo(self =>
            {
                self.GetComponent<IBullet>().Init(
                    bulletDir, flySpeed*0.5f, transform.position + SpwanOffset, AssistantDemage);
            });
    }
}
