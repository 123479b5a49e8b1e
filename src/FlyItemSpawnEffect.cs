/*
 * Scatters coin or power pickups around this object: SetNum stores the count, the radius and the
 * small-coin flag, then spawns the pickups at once.
 */
using System;
using Lean.Pool;
using UnityEngine;

public class FlyItemSpawnEffect : MonoBehaviour
{
	public COSTTYPE costType;
	private GameObject FlyItem;
	private int SpawnCount;
	private float Radius;

	private bool IsSmallCoinMode;
	public void SetNum(int count,float radius=1.5f,bool IsSmallCoinMode=false)
	{
		this.SpawnCount = count;
		this.Radius = radius;
		this.IsSmallCoinMode = IsSmallCoinMode;
		StartSpawn();
	}

	public void StartSpawn()
	{
		for (int i = 0; i < SpawnCount; i++)
		{
			// Each item is placed at a random point inside a circle of the given radius. Diamond
			// skips the item entirely, and only gold coins receive the small-coin flag.
			Vector2 offset = UnityEngine.Random.insideUnitCircle * Radius ;
			switch (costType)
			{
				
				case COSTTYPE.GoldCoin:
					FlyItem = ALLEVEXFactorys.GetAssetFactory().LoadEffect("StarCoin");
					FlyItem.GetComponent<FlyItem>().IsSmallCoinMode = IsSmallCoinMode;
					break;
				case COSTTYPE.PhysicalPower:
					FlyItem = ALLEVEXFactorys.GetAssetFactory().LoadEffect("PhysicalPower");
				
					break;
				case COSTTYPE.Diamond:
					continue;
				default:
					throw new ArgumentOutOfRangeException();
			}
			FlyItem.transform.position=transform.position + new Vector3(offset.x,offset.y,0f);
		}
	}
}
