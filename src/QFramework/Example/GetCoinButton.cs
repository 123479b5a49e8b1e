/*
 * Accumulates idle coins and hands them out on click. A repeating timer drives the fill of
 * RotateImage and, on each completed lap, adds the per-lap amount to Cumulative, which
 * GetCoinCountMText shows. A click either opens DayEarningsPanel while offline earnings are
 * pending, or sends CoinGet and resets the count. Init creates Cumulative and the per-lap amount,
 * so it must run after Awake and before the first lap completes or a day-earning level-up.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class GetCoinButton : UIElement, IMsgReceiver, IMsgSender, ISingleton
	{
		public static GetCoinButton Instance => MonoSingletonProperty<GetCoinButton>.Instance;
		Button clickGetButton;
		[HideInInspector]
		public LongReactiveProperty Cumulative;
        FloatReactiveProperty currentFillAmount;
		QFramework.TimeExtend.Timer timer;
        LongReactiveProperty CurrentTenSecondsEarnings;
		[SerializeField]
		public Text GetCoinCountMText;
		[SerializeField]
		public Image ClickGetCoinImage;
		[SerializeField]
		public Image RotateImage;
        void Awake()
		{
			clickGetButton = GetComponent<Button>();
            currentFillAmount = new FloatReactiveProperty(1);
			// Adds the timer only when the field does not already refer to an existing one.
			if (!QFramework.TimeExtend.Timer.Exist(timer))
			{
                timer = QFramework.TimeExtend.Timer.AddTimer(Consts.PerCircleTimeAddGoldCoin, gameObject.name, true, true)
							.OnUpdated(v =>
							{
								// The fill is one minus the timer's value, so 0.25 shows 0.75.
								currentFillAmount.Value = 1 - v;
							})
							.OnCompleted(() =>
							{
								//循环
								AddCoin();
							});
			}
			// Skip(1) drops the value replayed on subscribe, so the effect plays only on a real
			// level-up. A day-earning level-up also raises the per-lap amount.
			MySaveManager.Instance.GetSaveMapping().DayEarningLv.Skip(1).Subscribe(_ =>
			{
				CurrentTenSecondsEarnings.Value = UpgradeSystem.Instance.GetDayEarningFixedCoinNum(20);
				EarningWeaponAddLevelSuccess();

			}).AddTo(this);
            MySaveManager.Instance.GetSaveMapping().GoldCoinValueLv.Skip(1).Subscribe(_ =>
			{
				EarningWeaponAddLevelSuccess();
			}).AddTo(this);
			MsgDispatcher.RegisterLogicMsg(this, Consts.ToReceiveTheOffLineEarning, ToReceiveTheOffLineEarningCallBack);
		}

		private void ToReceiveTheOffLineEarningCallBack(object[] obj)
        {
			// Fired by the offline earning message; it clears the count and plays the panel coin
			// effect.
			Cumulative.Value = 0;
            ALLEVEX.Instance.BrithPanelCoinEffect();
		}
        private void EarningWeaponAddLevelSuccess()
        {
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectAddLevelSpinPortalBlue", ALLEVEX.Instance.EffectPos, Quaternion.identity);
		}
        private void AddCoin()
        {
            // Each timer lap adds the per-lap amount set in Init and at each day-earning level-up.
            Cumulative.Value += CurrentTenSecondsEarnings.Value;
        }
        protected override void OnBeforeDestroy()
		{
		}

        public void GetCoin()
        {
            // This branch leaves Cumulative as it is, and ToReceiveTheOffLineEarningCallBack
            // clears it later. The panel gets its own LongReactiveProperty copy of the current
            // total.
            if (OffOnlineEarningManager.Instance.GiveGoldCoin != 0)
            {
                UIMgr.OpenPanel<DayEarningsPanel>(new DayEarningsPanelData() { AddMoney = new LongReactiveProperty(Cumulative.Value) });
            }
            else
            {
                // CoinGet is sent even when the total is 0; only the effect is skipped then.
                MsgDispatcher.SendLogicMsg(this, Consts.CoinGet, Cumulative.Value);
				if(Cumulative.Value!=0)
					ALLEVEX.Instance.BrithPanelCoinEffect();
				Cumulative.Value = 0;
			}
        }

        public void Init()
        {
            CurrentTenSecondsEarnings = new LongReactiveProperty(UpgradeSystem.Instance.GetDayEarningFixedCoinNum(20));
            // The count starts from the offline amount that OffOnlineEarningManager reports.
            Cumulative = new LongReactiveProperty(OffOnlineEarningManager.Instance.GiveGoldCoin);
            Cumulative.Subscribe(num =>
            {
                GetCoinCountMText.text = MyTool.GetShortForNumber(num);
            });
			currentFillAmount.Subscribe(fillAmount =>
			{
				RotateImage.FillAmount(fillAmount);
			});
            ClickGetCoinImage.SiblingIndex(3);
			clickGetButton.onClick.AddListener(() =>
			{
				GetCoin();
			});
		}

        public void OnSingletonInit()
        {
        }

		public void Clear()
		{
			GetCoinCountMText = null;
			ClickGetCoinImage = null;
			RotateImage = null;
		}

		public override string ComponentName => "GetCoinButton";
	}
}
