/*
 * Fires a fan of BulletCandy bullets. Each fire call runs three waves 0.2 seconds apart, and each
 * wave spawns bulletCount bullets whose directions spread symmetrically around straight up.
 */
using QFramework;
using UnityEngine;

public class AssistantCandyWeapon:IWeapon
{
	public void Awake()
	{
		WeaponID = 1;
		Init(2.2f);
	}

	[HideInInspector]
	public float backCD = 3f;

	public int bulletCount = 5;
	
	public int fireWave = 3;
	
	private float fireWaveCD = 0.2f;
	
	void CreateManyWave()
	{
		this.Sequence()
			.Event(CreateOneWave)
			.Delay(fireWaveCD)
			.Event(CreateOneWave)
			.Delay(fireWaveCD)
			.Event(CreateOneWave)
			.Begin()
			.OnDisposed(() => { });
	}

	void CreateOneWave()
	{
		for (int i = 0; i < bulletCount; i++)
		{
			// The index picks the direction: 0 is straight up, 1 and 2 lean right and left by a
			// quarter, and 3 and 4 lean by an eighth. Indices past 4 match no case and reuse the
			// last direction set.
			switch (i)
			{
				case 0:
					bulletDir = Vector3.up;
					break;
				case 1:
					bulletDir = (Vector2.right / 4f + Vector2.up);
					break;
				case 2:
					bulletDir = (-Vector2.right / 4f + Vector2.up);
					break;
				case 3:
					bulletDir = (Vector2.right / 8f + Vector2.up);
					break;
				case 4:
					bulletDir = (-Vector2.right / 8f + Vector2.up);
					break;
			}
			ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletCandy",transform.position + SpwanOffset, Quaternion.identity)
				.ApplySelfTo(self =>
				{
					self.GetComponent<IBullet>().Init(bulletDir, flySpeed, transform.position + SpwanOffset, AssistantDemage);
				});
		}
	}
	
	public override void  WeaponFire()
	{
		CreateManyWave();
	}
}
