/*
 * Shows fight progress and the coins earned during a fight. Progress messages set a 0–100 percent
 * that drives the slider and label, and add coins to a running total that is mirrored into
 * MainPanel.TempGetCoin. A win fades the element out, a loss moves it, and returning to the main
 * menu homes it; disabling it resets both values for the next fight.
 */
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class NumberOfStars : UIElement, IMsgReceiver
	{
		private LongReactiveProperty AllEnemyDropCoin = new LongReactiveProperty(0);
		/// <summary>
		/// Percent out of 100; the slider gets it divided by 100, so 35 becomes 0.35.
		/// </summary>
		private IntReactiveProperty sliderValue = new IntReactiveProperty(100);
		private UIFadeOutAndAddCanvasGroup _uiFadeInAndOutAndAddCanvasGroup;
		private UIOnlyMove UIOnlyMove;
		private Vector3 FightEarningImageV3;
		void Awake()
		{
			UIOnlyMove = GetComponent<UIOnlyMove>();
			_uiFadeInAndOutAndAddCanvasGroup = GetComponent<UIFadeOutAndAddCanvasGroup>();
			MsgDispatcher.RegisterLogicMsg(this, Consts.GameWinEventEnter, GameWinMSGCallback);
			MsgDispatcher.RegisterLogicMsg(this, Consts.GameLoseEnter, GameLoseMSGCallback);
			MsgDispatcher.RegisterLogicMsg(this, Consts.GameMainMenuEnter, GameMainMenuEnterMSGCallback);
			MsgDispatcher.RegisterLogicMsg(this, Consts.ScheduleChange, ScheduleChangeCallBack);

			AllEnemyDropCoin.Subscribe(num => { FightEarningNumSText.text = MyTool.GetShortForNumber(num); });
			sliderValue.Subscribe(num =>
			{
				if (SurplusNumSText.isActiveAndEnabled)
				{
					SurplusNumSText.text = string.Format("{0}%", num);
				}
				NumberOfStarsSlider.value = num / 100f;
			});
			// The coin-fly target is computed once here, from the earnings icon's position as seen
			// by the main camera.
			ALLEVEX.coinflyUITargetSmall = Camera.main.WorldToScreenPoint(FightEarningImage.transform.position);
		}

		private void OnDisable()
		{
			AllEnemyDropCoin.Value = 0;
			sliderValue.Value = 100;
		}

		void ScheduleChangeCallBack(object[] obj)
		{
			// obj[0] must box a float fraction and obj[1] a long; the casts throw on other boxed
			// types. A progress of 0.35f gives 35 percent.
			float percent = (float) obj[0] * 100;
			long dropCoin = 0;
			if (ALLEVEX.Instance.IsTakingInTheMachine.Value)
			{
				// Drops count double while IsTakingInTheMachine is set, before the upgrade system
				// adjusts the amount.
				dropCoin = (long) obj[1] * 2;
			}
			else
			{
				dropCoin = (long) obj[1];
			}
			AllEnemyDropCoin.Value += UpgradeSystem.Instance.GetEnemyFixedCoinNum(dropCoin);
			MainPanel.Instance.TempGetCoin.Value = AllEnemyDropCoin.Value;
			sliderValue.Value =(int)percent;
		}

		private void GameMainMenuEnterMSGCallback(object[] obj)
		{
			UIOnlyMove.Homing();
			SurplusNumSText.text = string.Format("{0}%",100);
		}

		void GameLoseMSGCallback(object[] obj)
		{
			UIOnlyMove.StartMove();
		}

		void GameWinMSGCallback(object[] obj)
		{
			_uiFadeInAndOutAndAddCanvasGroup.StarFade();
		}

		[SerializeField]
		public Slider NumberOfStarsSlider;
		[SerializeField]
		public Image FightEarningImage;
		[SerializeField]
		public Text FightEarningNumSText;
		[SerializeField]
		public Text SurplusNumSText;

		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName { get { return "NumberOfStars";} }
		public void Clear()
		{
			NumberOfStarsSlider = null;
			FightEarningImage = null;
			FightEarningNumSText = null;
			SurplusNumSText = null;
		}
	}
}
