/*
 * Offers revival after death, with a countdown shown on ResurgenceLabelSText. Clicking the button
 * stops the countdown and plays an ad; once the ad completes, ClickToResurgence is sent and the
 * panel hides. If the countdown ends first, Callback hides the panel and sends GameLoseEnter.
 */
using System;
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class Resurgence : UIElement,IMsgSender,IMsgReceiver
	{
		private TimingAutoClosure TimingAutoClosure;
		private MyPlayer myPlayer;
		void Awake()
		{
			// Awake needs an object tagged MyPlayer in the scene; otherwise GetComponent is called
			// on null.
			myPlayer = GameObject.FindWithTag("MyPlayer").GetComponent<MyPlayer>();
			TimingAutoClosure = GetComponent<TimingAutoClosure>();
			TimingAutoClosure.Init(ResurgenceLabelSText,Callback);
			ResurgenceButton.OnClickAsObservable().Subscribe(_ =>
			{
				TimingAutoClosure.DestroyTimer();
				MySaveManager.Instance.PlayAdVideo(() =>
				{
					this.SendLogicMsg(Consts.ClickToResurgence);
					Hide();
				});
			}).AddTo(this);
		}
		protected override void OnBeforeDestroy()
		{
		}

		void Callback()
		{
			Hide();
			this.SendLogicMsg(Consts.GameLoseEnter);
		}
		[SerializeField]
		public Button ResurgenceButton;
		[SerializeField]
		public Text ResurgenceLabelSText;

		public override string ComponentName { get { return "Resurgence";} }
		public void Clear()
		{
			ResurgenceButton = null;
			ResurgenceLabelSText = null;
		}
	}
}
