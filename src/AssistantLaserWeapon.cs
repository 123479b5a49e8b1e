/*
 * Fires one BulletLaser upward from the weapon's local position. Each laser is tagged with a
 * number that GetNumberByString reads from this object's name once, in Awake.
 */
using QFramework;
using UnityEngine;
using valneza.com;

public class AssistantLaserWeapon:IWeapon
{
	private int NameIndex;
	public void Awake()
	{
		WeaponID = 3;
		bulletDir = Vector3.zero + Vector3.up;
		Init(3.7f);
		NameIndex = MyTool.GetNumberByString(gameObject.name);
	}
	public override void  WeaponFire()
	{
		ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletLaser",transform.localPosition + SpwanOffset, Quaternion.identity)
			.ApplySelfTo(self =>
			{
				 self.GetComponent<IBullet>().Init(bulletDir, flySpeed, transform.localPosition + SpwanOffset, AssistantDemage);
			}).GetComponent<BulletLaser>().NameIndex = NameIndex;
	}
}
