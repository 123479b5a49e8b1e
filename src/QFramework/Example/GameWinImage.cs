/*
 * Each time this element is enabled, it waits 0.42 seconds. It then loads the EffectPhysicalPower
 * effect at its own x and y with z set to 0 and configures the effect's FlyItemSpawnEffect with
 * Consts.PerPlayCostAndAddPP.
 */
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class GameWinImage : UIElement
	{
		[SerializeField]
		public Text GameWinPhyscialPowerMText;

		void Awake()
		{
		}
		
		protected override void OnBeforeDestroy()
		{
		}

        private void OnEnable()
        {
            this.Delay(0.42f, () =>
            {
                ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectPhysicalPower", new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity).ApplySelfTo(self =>
                {
                    self.GetComponent<FlyItemSpawnEffect>().SetNum(Consts.PerPlayCostAndAddPP,1.5f,false);
                });
            });
        }

		public void Clear()
		{
			GameWinPhyscialPowerMText = null;
		}

		public override string ComponentName => "GameWinImage";
    }
}
