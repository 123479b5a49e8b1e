/*
 * Gold coin weapon that fires a BulletCoin upward every 0.05 seconds while the IsGoldBullet flag
 * is on, using the main weapon's damage.
 */
using QFramework;
using UniRx;
using UnityEngine;

/// <summary>
/// 金币的防御武器
/// </summary>
public class CoinWeapon : IWeapon
{
    private MainWeapon MainWeapon;

    private void Awake()
    {
        // Needs a sibling object named MainWeapon under the same parent.
        MainWeapon = transform.parent.Find("MainWeapon").GetComponent<MainWeapon>();
        Init(0.05f);
        flySpeed = 5;
    }


    public override void WeaponFire()
    {
        if (ALLEVEX.Instance.IsGoldBullet.Value)
        {
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletCoin", transform.position + SpwanOffset, Quaternion.identity)
                .ApplySelfTo(self =>
                {
                    // Damage is read from MainWeapon at each shot, so it follows the current prop
                    // flags.
                    self.GetOrAddComponent<IBullet>().Init(
                        Vector3.up, 6, transform.position + SpwanOffset, MainWeapon.MainWeaponDemage);
                });
        }              
    }
}
