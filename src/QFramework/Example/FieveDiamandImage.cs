/*
 * Reward element whose button plays a sound and asks MySaveManager to play an ad video. The
 * callback adds 5 diamonds through CostSystem, hides this element and turns off
 * WeaponsManager.TryMode.
 */
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class FieveDiamandImage : UIElement
	{
        private WeaponsManager WeaponsManager;
		[SerializeField]
		public Text FieveDiamandGetSText;
		[SerializeField]
		public Button FieveDiamandClickGetButton;
		private void Awake()
		{
			// Needs an object tagged MyPlayer carrying a WeaponsManager when Awake runs.
			WeaponsManager = GameObject.FindWithTag("MyPlayer").GetComponent<WeaponsManager>();
            FieveDiamandClickGetButton.onClick.AddListener(() => {
				ALLEVEX.Instance.PlaySound("MENU B_Back");
                MySaveManager.Instance.PlayAdVideo(() => {
                    CostSystem.Instance.AddConsumable(COSTTYPE.Diamond, 5);
				    Hide();
                    WeaponsManager.TryMode.Value = false;
				});
			});
		}
		
		protected override void OnBeforeDestroy()
		{
		}

		public void Clear()
		{
			FieveDiamandGetSText = null;
			FieveDiamandClickGetButton = null;
		}

		public override string ComponentName => "FieveDiamandImage";
	}
}
