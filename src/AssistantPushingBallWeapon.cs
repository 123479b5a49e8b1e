/*
 * Push-ball assistant weapon that every 1.3 seconds spawns a BulletPushBall moving straight up
 * from one of four diagonal offsets around the weapon.
 */
using QFramework;
using UnityEngine;
using valneza.com;
using DG.Tweening;
using UniRx;

/// <summary>
/// 推球机
/// </summary>
public class AssistantPushingBallWeapon : IWeapon
{
    private Vector3[] pos;    //左右前后
    /// <summary>
    /// Both axes use 0.7, so the four offsets form a square around the weapon.
    /// </summary>
    private float xOffset = 0.7f, yOffset = 0.7f;

    public void Awake()
    {
        WeaponID = 5;
        pos = new Vector3[]{
            new Vector3(xOffset, yOffset, 0f),              // 右上方
            new Vector3(-xOffset, yOffset, 0f),             // 左上方
            new Vector3(-xOffset, -yOffset, 0f),            // 左下方
            new Vector3(xOffset, -yOffset, 0f)              // 右下方  
        };

        bulletDir = Vector3.up;
        Init(1.3f);
    }

    public override void WeaponFire()
    {
        // The spawn offset comes from MyTool.GetRuleThing keyed by the GameObject's name. The
        // position passed to Init is drawn again under the key AssistantPushingBallWeapon.
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletPushBall", transform.position + MyTool.GetRuleThing<Vector3>(pos ,gameObject.name) + SpwanOffset, Quaternion.identity)
            .ApplySelfTo(self =>
            {
                self.GetComponent<IBullet>().Init(
                    bulletDir, flySpeed, transform.position + MyTool.GetRuleThing<Vector3>(pos , "AssistantPushingBallWeapon") + SpwanOffset, AssistantDemage);
            });
    }
}
