/*
 * Fires one BulletBomb effect straight up from half a unit below the weapon, giving its IBullet
 * the weapon's fly speed and assistant damage.
 */
using QFramework;
using UnityEngine;

public class AssistantBombWeapon:IWeapon
{
	public void Awake()
	{
		WeaponID = 2;
		bulletDir = Vector3.zero + Vector3.up;
		SpwanOffset = new Vector3(0, -0.5f);
		Init(2.2f);
	}

	public override void  WeaponFire()
	{
		ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletBomb",transform.position + SpwanOffset, Quaternion.identity)
			.ApplySelfTo(self =>
			{
				self.GetComponent<IBullet>().Init(bulletDir, flySpeed, transform.position + SpwanOffset, AssistantDemage);
			});
	}
}
