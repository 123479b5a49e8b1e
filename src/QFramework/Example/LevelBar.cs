/*
 * Shows the current level on a bar that animates with the game phase: entering a fight shrinks it,
 * and a win or a loss both play the big move back.
 */
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Random = UnityEngine.Random;

namespace QFramework.Example
{
	public class LevelBar : UIElement,IMsgReceiver
	{
		private UIShrinkAndMoveY _uIShrinkAndMoveY;

		void Awake()
		{
			_uIShrinkAndMoveY = GetComponent<UIShrinkAndMoveY>();
			// Win and lose go to the same handler, so both end states restore the bar the same
			// way.
			MsgDispatcher.RegisterLogicMsg(this,Consts.GameFightEnter,EnterGameFightReceiveMsg);
			MsgDispatcher.RegisterLogicMsg(this,Consts.GameWinEventEnter,GameWinEventReceiveMsg);
			MsgDispatcher.RegisterLogicMsg(this,Consts.GameLoseEnter,GameWinEventReceiveMsg);
			// The text follows CurrentGameLevel reactively, so level changes need no manual
			// refresh, until the bar is destroyed.
			ALLEVEX.Instance.GetSaveMapping().CurrentGameLevel.SubscribeToText(CurrentLevelText).AddTo(this);
		}

		void GameWinEventReceiveMsg(object[] obj)
		{
			_uIShrinkAndMoveY.AnimationBigMove();	
		}

		void EnterGameFightReceiveMsg(object[] obj)
		{
			_uIShrinkAndMoveY.AnimationShrinkMove();
		}

		[SerializeField]
		public Text CurrentLevelText;
		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName { get { return "LevelBar";} }
		public void Clear()
		{
			// Clear only drops the text reference; the level subscription stays bound to this
			// object's lifetime.
			CurrentLevelText = null;
		}
	}
}
