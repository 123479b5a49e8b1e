/*
 * Plays the icon's GameObjectChangeBigToNormal animation whenever a PhysicalPowerFlyOverMSG
 * message arrives; the message payload is ignored.
 */
using QFramework;
using valneza.com;

namespace QFramework.Example
{
	public class PhysicalPowerImage : UIElement,IMsgReceiver
	{
		private GameObjectChangeBigToNormal GameObjectChangeBigToNormal;
		void Awake()
		{
			GameObjectChangeBigToNormal = GetComponent<GameObjectChangeBigToNormal>();
			MsgDispatcher.RegisterLogicMsg(this,Consts.PhysicalPowerFlyOverMSG,ReceiveMsg);
		}
		protected override void OnBeforeDestroy()
		{
		}

		void ReceiveMsg(object [] obj)
		{
			GameObjectChangeBigToNormal.Animation();
		}

		public override string ComponentName { get { return "PhysicalPowerImage";} }
		/// <summary>
		/// Clear has nothing to release, since this element keeps no serialized widget references.
		/// </summary>
		public void Clear()
		{
		}
	}
}
