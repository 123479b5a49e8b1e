/*
 * Upgrade panel for two saved economy levels: the top button raises GoldCoinValueLv and the bottom
 * button raises DayEarningLv. Init stores the SaveMapping and subscribes to both levels,
 * refreshing the labels and caching each next cost and cap flag in fields that the click handlers
 * read. A click either sends CoinExpend with the cost, raises the level and saves, or opens
 * ExchangeCoinPanel. The cost texts turn white or red as GoldCoin is compared with the cached
 * costs. Clicks use the SaveMapping field, so Init must run first.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class EarningsElement : UIElement, IMsgSender
	{
		SaveMapping SaveMapping;
		/// <summary>
		/// Filled by MaxLevelFixed's out argument when a level changes; a true flag stops that
		/// button from buying.
		/// </summary>
		bool isArrivedMaxGoldCoinValueLv, isArrivedMaxDayEarningLv;
		long CurrentGoldCoinValueCost, CurrentDayEarningCost;
		private ScaleChange ScaleChange;
		public ReadOnlyReactiveProperty<bool> CanAddGoldCoinValueLv;
		public ReadOnlyReactiveProperty<bool> CanAddDayEarningsLv;
		[SerializeField]
		public Button EarningsTopCommonAddLevelButton;
		[SerializeField]
		public Text EarningsTopAddButtonSText;
		[SerializeField]
		public Text EarningsTopCurrentMText;
		[SerializeField]
		public Text EarningsTopLevelMText;
		[SerializeField]
		public Button EarningsBottomCommonAddLevelButton;
		[SerializeField]
		public Text EarningsBottomAddButtonSText;
		[SerializeField]
		public Text EarningsBottomCurrentMText;
		[SerializeField]
		public Text EarningsBottomLevelMText;
		void Awake()
		{
			ScaleChange = GetComponent<ScaleChange>();
			EarningsTopCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				// Gold 300 and cost 300 give 0, which passes. At the cap, or when short of gold,
				// the exchange panel opens instead.
				if (!isArrivedMaxGoldCoinValueLv && SaveMapping.GoldCoin.Value - CurrentGoldCoinValueCost >= 0)
				{
					// GoldCoin is not changed here; only the CoinExpend message carries the cost.
					MsgDispatcher.SendLogicMsg(this, Consts.CoinExpend, CurrentGoldCoinValueCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					// Raising the level fires the GoldCoinValueLv subscription in Init, which
					// refreshes the texts and the next cost.
					SaveMapping.GoldCoinValueLv.Value += 1;
					MySaveManager.Instance.Save();
				}
				else
				{
					UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
				}
			}).AddTo(this);
			EarningsBottomCommonAddLevelButton.OnClickAsObservable().Subscribe(_ =>
			{
				if (!isArrivedMaxDayEarningLv && SaveMapping.GoldCoin.Value - CurrentDayEarningCost >= 0)
				{
					MsgDispatcher.SendLogicMsg(this, Consts.CoinExpend, CurrentDayEarningCost);
					ALLEVEX.Instance.PlaySound("Powerup7");
					SaveMapping.DayEarningLv.Value += 1;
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
		public void Init(SaveMapping saveMapping)
		{
			SaveMapping = saveMapping;
			// The level subscriptions come before the affordability properties, so the costs are
			// already cached when those properties take GoldCoin's first value.
			SaveMapping.GoldCoinValueLv.Subscribe(num =>
			{
				// The cap comes from Consts.GoldCoinValueMaxLevel; the bottom row uses
				// Consts.DayEarningMaxLevel the same way.
				EarningsTopLevelMText.text = string.Format("[Lv{0}]", MyTool.MaxLevelFixed(num, Consts.GoldCoinValueMaxLevel, out isArrivedMaxGoldCoinValueLv));
				EarningsTopCurrentMText.text = MyTool.GetShortForNumber(UpgradeSystem.Instance.GetGoldCoinValueLevelMessage(num).PanelValue);
				CurrentGoldCoinValueCost = UpgradeSystem.Instance.GetGoldCoinValueLevelMessage(num).CostMoney;
				EarningsTopAddButtonSText.text = MyTool.GetShortForNumber(CurrentGoldCoinValueCost);
				// GoldCoin emits its unchanged value, so the affordability colours recompute
				// against the new cost.
				MySaveManager.Instance.SaveMapping.GoldCoin.SetValueAndForceNotify(MySaveManager.Instance.SaveMapping.GoldCoin.Value);
			}).AddTo(this);

			SaveMapping.DayEarningLv.Subscribe(num =>
			{
				EarningsBottomLevelMText.text = string.Format("[Lv{0}]", MyTool.MaxLevelFixed(num, Consts.DayEarningMaxLevel, out isArrivedMaxDayEarningLv));
				EarningsBottomCurrentMText.text = MyTool.GetShortForNumber(UpgradeSystem.Instance.GetDayEarningLevelMessage(num).PanelValue);
				CurrentDayEarningCost = UpgradeSystem.Instance.GetDayEarningLevelMessage(num).CostMoney;
				EarningsBottomAddButtonSText.text = MyTool.GetShortForNumber(CurrentDayEarningCost);
				MySaveManager.Instance.SaveMapping.GoldCoin.SetValueAndForceNotify(MySaveManager.Instance.SaveMapping.GoldCoin.Value);
			}).AddTo(this);
			// Recomputed only when GoldCoin emits, which the level subscriptions force after every
			// cost change.
			CanAddGoldCoinValueLv = saveMapping.GoldCoin.Select(vlue => vlue >= CurrentGoldCoinValueCost).ToReadOnlyReactiveProperty().AddTo(this);
			CanAddDayEarningsLv = saveMapping.GoldCoin.Select(vlue => vlue >= CurrentDayEarningCost).ToReadOnlyReactiveProperty().AddTo(this);
			CanAddGoldCoinValueLv.Subscribe(isCan =>
			{
				if (isCan)
				{
					EarningsTopAddButtonSText.color = Color.white;
				}
				else
				{
					EarningsTopAddButtonSText.color = Color.red;
				}
			});
			CanAddDayEarningsLv.Subscribe(isCan =>
			{
				if (isCan)
				{
					EarningsBottomAddButtonSText.color = Color.white;
				}
				else
				{
					EarningsBottomAddButtonSText.color = Color.red;
				}
			});
		}
		/// <summary>
		/// Visibility is animated by scaling through ScaleChange.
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
		/// Only drops the serialized references; the subscriptions are not disposed here.
		/// </summary>
		public void Clear()
		{
			EarningsTopCommonAddLevelButton = null;
			EarningsTopAddButtonSText = null;
			EarningsTopCurrentMText = null;
			EarningsTopLevelMText = null;
			EarningsBottomCommonAddLevelButton = null;
			EarningsBottomAddButtonSText = null;
			EarningsBottomCurrentMText = null;
			EarningsBottomLevelMText = null;
		}

		public override string ComponentName => "EarningsElement";
	}
}
