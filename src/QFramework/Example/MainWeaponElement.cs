/*
 * Drives the two main-weapon upgrade buttons: the top one raises MainWeaponShootLv and the bottom
 * one raises MainWeaponFireLv. Init binds each level to its texts and upgrade cost, and derives
 * from gold whether each cost is affordable, colouring the price white or red. A click spends the
 * cost through a CoinExpend message, bumps the level and saves, which reruns the level
 * subscription and refreshes everything. Init must run before any click, since the click handlers
 * write through the SaveMapping it stores.
 */
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class MainWeaponElement : UIElement,IMsgSender
	{
		private SaveMapping SaveMapping;
		/// <summary>
		/// Set by MaxLevelFixed inside the level subscription; while it is true, a click no longer
		/// upgrades.
		/// </summary>
		private bool isArrivedMaxWeaponLevelAndShootLevl;
		private bool isArrivedMaxMainFireLevel;
		private long CurrentAddMainWeaponShootCost;//当前增加主武器射速需要花费的金币
		private long CurrentAddMainWeaponFirePowerCost;//当前增加主武器火力需要花费的金币
		private ScaleChange ScaleChange;

		/// <summary>
		/// Awake wires the two click handlers; the costs and texts they rely on come from Init.
		/// </summary>
		void Awake()
		{
			ScaleChange = GetComponent<ScaleChange>();
			MainWeaponTopCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				// Gold minus cost must stay at zero or above: with 500 gold and a 300 cost the
				// upgrade runs. At max level, or with too little gold, the click opens the
				// exchange panel instead.
				if (!isArrivedMaxWeaponLevelAndShootLevl && MySaveManager.Instance.SaveMapping.GoldCoin.Value - CurrentAddMainWeaponShootCost >= 0)
				{
					this.SendLogicMsg(Consts.CoinExpend,CurrentAddMainWeaponShootCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					// Incrementing the level fires the Init subscription, which loads the new cost
					// and texts.
					SaveMapping.MainWeaponShootLv.Value += 1;
					MySaveManager.Instance.Save();
				}
				else
				{
					UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
				}
			}).AddTo(this);

			MainWeaponBottomCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				if (!isArrivedMaxMainFireLevel && MySaveManager.Instance.SaveMapping.GoldCoin.Value - CurrentAddMainWeaponFirePowerCost >= 0)
				{
					this.SendLogicMsg(Consts.CoinExpend, CurrentAddMainWeaponFirePowerCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					SaveMapping.MainWeaponFireLv.Value += 1;
					MySaveManager.Instance.Save();
				}
				else
				{
					UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
				}
			}).AddTo(this);
		}

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnBeforeDestroy()
		{
		}
		[SerializeField]
		public Button MainWeaponTopCommonAddLevelButton;
		[SerializeField]
		public Text MainWeaponTopAddButtonSText;
		[SerializeField]
		public Text MainWeaponTopCurrentMText;
		[SerializeField]
		public Text MainWeaponTopLevelMText;
		[SerializeField]
		public Button MainWeaponBottomCommonAddLevelButton;
		[SerializeField]
		public Text MainWeaponBottomAddButtonSText;
		[SerializeField]
		public Text MainWeaponBottomCurrentMText;
		[SerializeField]
		public Text MainWeaponBottomLevelMText;

		public ReadOnlyReactiveProperty<bool> CanAddShootLv;
		public ReadOnlyReactiveProperty<bool> CanAddMainWeaponFirePowerLv;
		/// <summary>
		/// 初始化改按钮的功能效果
		/// </summary>
		public void Init(SaveMapping saveMapping)
		{
			SaveMapping = saveMapping;
			SaveMapping.MainWeaponShootLv.Subscribe(num =>
			{
				// MaxLevelFixed formats the level against the cap and sets the max flag through
				// its out parameter.
				MainWeaponTopLevelMText.text = $"[Lv{MyTool.MaxLevelFixed(num, Consts.MainWeaponMaxLevel, out isArrivedMaxWeaponLevelAndShootLevl)}]";
				MainWeaponTopCurrentMText.text =
					MyTool.GetShortForNumber(UpgradeSystem.Instance.GetMainWeaponShootLevelMessage(num).PanelVale);
				// The cost read for the current level is what the next click spends and what
				// affordability compares against.
				CurrentAddMainWeaponShootCost = UpgradeSystem.Instance.GetMainWeaponShootLevelMessage(num).CostMoney;
				MainWeaponTopAddButtonSText.text = MyTool.GetShortForNumber(CurrentAddMainWeaponShootCost);
				// GoldCoin emits its unchanged value, so the affordability colours recompute
				// against the new cost.
				SaveMapping.GoldCoin.SetValueAndForceNotify(SaveMapping.GoldCoin.Value);//主动触发属性变化
			}).AddTo(this);
			SaveMapping.MainWeaponFireLv.Subscribe(num =>
			{
				MainWeaponBottomLevelMText.text = $"[Lv{MyTool.MaxLevelFixed(num,Consts.MainWeaponFire,out isArrivedMaxMainFireLevel)}]";
				MainWeaponBottomCurrentMText.text =
					MyTool.GetShortForNumber(UpgradeSystem.Instance.GetMainWeaponFirePowerLevelMessage(num).PanelValue);
				CurrentAddMainWeaponFirePowerCost = UpgradeSystem.Instance.GetMainWeaponFirePowerLevelMessage(num).CostMoney;
				MainWeaponBottomAddButtonSText.text = MyTool.GetShortForNumber(CurrentAddMainWeaponFirePowerCost);
				SaveMapping.GoldCoin.SetValueAndForceNotify(SaveMapping.GoldCoin.Value);//主动触发属性变化
			}).AddTo(this);

			// The cost fields are read when gold changes, not when the level changes, which is why
			// the level subscriptions make GoldCoin emit again.
			CanAddShootLv = SaveMapping.GoldCoin.Select(vlue => vlue >= CurrentAddMainWeaponShootCost).ToReadOnlyReactiveProperty().AddTo(this);
			CanAddMainWeaponFirePowerLv = SaveMapping.GoldCoin.Select(vlue => vlue >= CurrentAddMainWeaponFirePowerCost).ToReadOnlyReactiveProperty().AddTo(this);
			// The colour follows affordability only; a maxed level keeps whatever colour its last
			// cost gave it.
			CanAddShootLv.Subscribe(isCan =>
			{
				if (isCan)
				{
					MainWeaponTopAddButtonSText.color = UnityEngine.Color.white;
				}
				else
				{
					MainWeaponTopAddButtonSText.color = UnityEngine.Color.red;					
				}
			});
			CanAddMainWeaponFirePowerLv.Subscribe(isCan =>
			{
				if (isCan)
				{
					MainWeaponBottomAddButtonSText.color = UnityEngine.Color.white;
				}
				else
				{
					MainWeaponBottomAddButtonSText.color = UnityEngine.Color.red;					
				}
			});
		}

		/// <summary>
		/// Show and Hide scale the element instead of activating or deactivating it.
		/// </summary>
		public override void Show()
		{
			ScaleChange.ChangeBig();
		}

		public override void Hide()
		{
			ScaleChange.ChangeSmall();
		}

		public override string ComponentName { get { return "MainWeaponElement";} }
		/// <summary>
		/// Clear drops the serialized widget references; it does not dispose the subscriptions made
		/// in Awake and Init.
		/// </summary>
		public void Clear()
		{
			MainWeaponTopCommonAddLevelButton = null;
			MainWeaponTopAddButtonSText = null;
			MainWeaponTopCurrentMText = null;
			MainWeaponTopLevelMText = null;
			MainWeaponBottomCommonAddLevelButton = null;
			MainWeaponBottomAddButtonSText = null;
			MainWeaponBottomCurrentMText = null;
			MainWeaponBottomLevelMText = null;
		}
	}
}
