/*
 * Plays the attached GameObjectChangeBigToNormal animation each time a CoinFlyOverMSG logic
 * message arrives. It registers in Awake and ignores the message arguments.
 */
using UnityEngine;
using valneza.com;

namespace QFramework.Example
{
	public class CoinImage : UIElement, IMsgReceiver
	{
		GameObjectChangeBigToNormal GameObjectChangeBigToNormal;

		void Awake()
		{
			GameObjectChangeBigToNormal = GetComponent<GameObjectChangeBigToNormal>();
			MsgDispatcher.RegisterLogicMsg(this, Consts.CoinFlyOverMSG, ReceiveMsg);
		}
		protected override void OnBeforeDestroy()
		{
		}
		private void ReceiveMsg(object[] obj)
		{
			GameObjectChangeBigToNormal.Animation();
		}

		public void Clear()
		{
		}

		public override string ComponentName => "CoinImage";
	}
}
