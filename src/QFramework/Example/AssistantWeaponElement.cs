/*
 * Upgrade panel for the currently selected assistant weapon, with a bottom button for its
 * StrengthLv and a top button for its FirePower. Init follows the saved selection and calls
 * UpdateUI, whose level subscriptions refresh the labels and cache each next cost and cap flag in
 * fields. The click handlers read those fields to choose between buying a level and opening
 * ExchangeCoinPanel. Buying sends CoinExpend, raises the saved level and saves. Affordability
 * colours come from comparing GoldCoin with the cached costs. Awake needs an object tagged
 * MyPlayer carrying a WeaponsManager.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class AssistantWeaponElement : UIElement,IMsgSender
	{
		/// <summary>
		/// Set through the out argument of MyTool.MaxLevelFixed in UpdateUI and read by the click
		/// handlers.
		/// </summary>
		bool isArrivedCurrentAssistantWeaponMaxStrengthLv, isArrivedCurrentAssistantWeaponMaxOpenFireLv;
		/// <summary>
		/// Cost of the next level for the selected weapon; zero until UpdateUI first runs.
		/// </summary>
		long CurrentAssistantWeaponStrengthCost, CurrentAssistantWeaponOpenFireCost;
		private ScaleChange ScaleChange;
		public ReadOnlyReactiveProperty<bool> CanAddAssistantWeaponStrengthLv;
		public ReadOnlyReactiveProperty<bool> CanAddAssistantWeaponFirePowerLv;
		WeaponsManager WeaponsManager;
		IDisposable strengthLvSubscription, firePowerSubscription;
		[SerializeField]
		public Image AirPlaneBar;
		[SerializeField]
		public AirPlaneBar3 AirPlaneBar3;
		[SerializeField]
		public Button AssistantWeaponTopCommonAddLevelButton;
		[SerializeField]
		public Text AssistantWeaponTopAddButtonSText;
		[SerializeField]
		public Text AssistantWeaponTopCurrentMText;
		[SerializeField]
		public Text AssistantWeaponTopLevelMText;
		[SerializeField]
		public Button AssistantWeaponBottomCommonAddLevelButton;
		[SerializeField]
		public Text AssistantWeaponBottomAddButtonSText;
		[SerializeField]
		public Text AssistantWeaponBottomCurrentMText;
		[SerializeField]
		public Text AssistantWeaponBottomLevelMText;
		private void Awake()
		{
			WeaponsManager = GameObject.FindWithTag("MyPlayer").GetComponent<WeaponsManager>();
			ScaleChange = GetComponent<ScaleChange>();
			//绑定按钮点击事件
			AssistantWeaponBottomCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				// Buys only below the cap and when gold minus cost is not negative. Gold 100 with
				// cost 120 gives -20, so the exchange panel opens; it also opens at the cap.
				if (!isArrivedCurrentAssistantWeaponMaxStrengthLv && MySaveManager.Instance.SaveMapping.GoldCoin.Value - CurrentAssistantWeaponStrengthCost >= 0)
				{
					// This handler does not change GoldCoin itself; it only sends CoinExpend with
					// the cost.
					MsgDispatcher.SendLogicMsg(this, Consts.CoinExpend, CurrentAssistantWeaponStrengthCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					// Raising the saved level fires the StrengthLv subscription in UpdateUI, which
					// refreshes the labels, the cost and the cap flag.
					MySaveManager.Instance.SaveMapping.assistantWeapons[MySaveManager.Instance.SaveMapping.CurrentSelectAssistantWeapon.Value].StrengthLv.Value += 1;
					MySaveManager.Instance.Save();
				}
				else
				{
					UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
				}
			}).AddTo(this);

			AssistantWeaponTopCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				if (!isArrivedCurrentAssistantWeaponMaxOpenFireLv && MySaveManager.Instance.SaveMapping.GoldCoin.Value - CurrentAssistantWeaponOpenFireCost >= 0)
				{
					MsgDispatcher.SendLogicMsg(this, Consts.CoinExpend, CurrentAssistantWeaponOpenFireCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					MySaveManager.Instance.SaveMapping.assistantWeapons[MySaveManager.Instance.SaveMapping.CurrentSelectAssistantWeapon.Value].FirePower.Value += 1;
					MySaveManager.Instance.Save();
				}
				else
				{
					UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
				}
			}).AddTo(this);
		}
		protected override void OnBeforeDestroy()
		{
		}

		/// <summary>
		/// Binds the labels to weapon i's levels, in place of the previous weapon's. Subscribing runs
		/// right away with the current value, so the costs and cap flags are filled before any click.
		/// </summary>
		void UpdateUI(int i)
		{
            // Without disposing, the previous weapon's subscriptions would keep writing its levels
            // and costs into the same labels and fields.
            strengthLvSubscription?.Dispose();
            firePowerSubscription?.Dispose();
            strengthLvSubscription = MySaveManager.Instance.SaveMapping.assistantWeapons[i].StrengthLv.Subscribe(num =>
			{
                // The strength cap is fixed at 25 here, and the out argument updates the flag the
                // bottom button checks.
                AssistantWeaponBottomLevelMText.text = string.Format("[Lv{0}]", MyTool.MaxLevelFixed(num, 25, out isArrivedCurrentAssistantWeaponMaxStrengthLv));
                AssistantWeaponBottomCurrentMText.text = MyTool.GetShortForNumber(UpgradeSystem.Instance.GetAssistantWeaponStrengthMessage(i, num).PanelValue);
				CurrentAssistantWeaponStrengthCost = UpgradeSystem.Instance.GetAssistantWeaponStrengthMessage(i, num).CostMoney;
                AssistantWeaponBottomAddButtonSText.text = MyTool.GetShortForNumber(CurrentAssistantWeaponStrengthCost);
				WeaponsManager.ShowCurrentSelectAssistantWeapon();
				
                // GoldCoin emits its unchanged value, so the affordability colours recompute
                // against the new cost.
                MySaveManager.Instance.SaveMapping.GoldCoin.SetValueAndForceNotify(MySaveManager.Instance.SaveMapping.GoldCoin.Value);
			}).AddTo(this);
            firePowerSubscription = MySaveManager.Instance.SaveMapping.assistantWeapons[i].FirePower.Subscribe(num =>
			{
                // Same steps as the strength subscription, with the cap taken from
                // Consts.AssistantWeaponFirePowerMaxLevel and the results going to the top labels
                // and cost.
                AssistantWeaponTopLevelMText.text = string.Format("[Lv{0}]", MyTool.MaxLevelFixed(num, Consts.AssistantWeaponFirePowerMaxLevel, out isArrivedCurrentAssistantWeaponMaxOpenFireLv));
                AssistantWeaponTopCurrentMText.text = MyTool.GetShortForNumber(UpgradeSystem.Instance.GetAssistantWeaponFirePowerMessage(i, num).PanelValue);
				CurrentAssistantWeaponOpenFireCost = UpgradeSystem.Instance.GetAssistantWeaponFirePowerMessage(i, num).CostMoney;
                AssistantWeaponTopAddButtonSText.text = MyTool.GetShortForNumber(CurrentAssistantWeaponOpenFireCost);
                MySaveManager.Instance.SaveMapping.GoldCoin.SetValueAndForceNotify(MySaveManager.Instance.SaveMapping.GoldCoin.Value);
			}).AddTo(this);
		}

		/// <summary>
		/// Init must run for the costs, labels and colours to be set. saveMapping supplies
		/// GoldCoin, while the levels and selection are read from
		/// MySaveManager.Instance.SaveMapping.
		/// </summary>
		public void Init(SaveMapping saveMapping)
		{
            // Runs UpdateUI for the current selection before the affordability properties below
            // are built, so their first GoldCoin value is compared with real costs.
            MySaveManager.Instance.SaveMapping.CurrentSelectAssistantWeapon.Subscribe(num =>
			{
				UpdateUI(num);
			}).AddTo(this);

            // Affordability is recomputed only when GoldCoin emits. It compares against whatever
            // cost is cached at that moment.
            CanAddAssistantWeaponStrengthLv = saveMapping.GoldCoin.Select(vlue => vlue >= CurrentAssistantWeaponStrengthCost).ToReadOnlyReactiveProperty().AddTo(this);
            CanAddAssistantWeaponStrengthLv.Subscribe(isCan =>
			{
				// Gold 500 against a cost of 800 gives false, so the cost text turns red.
				if (isCan)
				{
					AssistantWeaponBottomAddButtonSText.color = Color.white;
				}
				else
				{
					AssistantWeaponBottomAddButtonSText.color = Color.red;
				}
			});

            CanAddAssistantWeaponFirePowerLv = saveMapping.GoldCoin.Select(vlue => vlue >= CurrentAssistantWeaponOpenFireCost).ToReadOnlyReactiveProperty().AddTo(this);
            CanAddAssistantWeaponFirePowerLv.Subscribe(isCan =>
			{
				if (isCan)
				{
					AssistantWeaponTopAddButtonSText.color = Color.white;
				}
				else
				{
					AssistantWeaponTopAddButtonSText.color = Color.red;
				}
			});
        }

		/// <summary>
		/// Shows and hides by scaling through ScaleChange rather than by activating the object.
		/// </summary>
		public override void Show()
		{
			ScaleChange.ChangeBig();
		}

		public override void Hide()
		{
			ScaleChange.ChangeSmall();
		}

		/// <summary>
		/// Only drops the serialized references; no subscriptions are disposed here.
		/// </summary>
		public void Clear()
		{
			AirPlaneBar = null;
			AirPlaneBar3 = null;
			AssistantWeaponTopCommonAddLevelButton = null;
			AssistantWeaponTopAddButtonSText = null;
			AssistantWeaponTopCurrentMText = null;
			AssistantWeaponTopLevelMText = null;
			AssistantWeaponBottomCommonAddLevelButton = null;
			AssistantWeaponBottomAddButtonSText = null;
			AssistantWeaponBottomCurrentMText = null;
			AssistantWeaponBottomLevelMText = null;
		}

		public override string ComponentName => "AssistantWeaponElement";
	}
}
