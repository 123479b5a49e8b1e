/*
 * Lists pickups collected during a fight. Each EatProp message in the fight state spawns a
 * PropTipsItem child that shows the prop's sprite and type, and entering the main menu destroys
 * all children.
 */
using System.Collections.Generic;
using UnityEngine;
using valneza.com;

namespace QFramework.Example
{
	public class PropTips : UIElement,IMsgReceiver
	{
		private int TimerName = 0;
		public List<PropTipsItem> myProps;
		public GameObject PropTipsItem;
		void Awake()
		{
			myProps = new List<PropTipsItem>();
			MsgDispatcher.RegisterLogicMsg(this,Consts.EatProp,EatPropCallback);
			MsgDispatcher.RegisterLogicMsg(this,Consts.GameMainMenuEnter,ClearData);
		}

		void ClearData(object[] obj)
		{
			TimerName = 0 ;
			this.DestroyAllChild();
		}
		void DetectChild()
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i)!=null)
				{
					
				}
			}
		}
		void EatPropCallback(object [] obj)
		{
			// Pickups outside GameFightState are ignored; obj[0] must be a MyProp that has a
			// SpriteRenderer.
			if (GameLoop.Instance.ReturnNowGameState() == GameState.GameFightState)
			{
				MyProp prop = obj[0] as MyProp;
				var sprite = prop.gameObject.GetComponent<SpriteRenderer>().sprite;
				MyPropBaseEnum type = prop.currentPropBaseEnum;
				PropTipsItem propTipsItem = Instantiate(PropTipsItem).GetComponent<PropTipsItem>();
				propTipsItem.transform.SetParent(transform,false);
				MyTool.LocalUniformization(propTipsItem.transform);
				// The counter gives each item a unique timer name; for example, the third pickup
				// gets PropTipsItemTimerName3. ClearData resets the counter to 0.
				TimerName++;
				propTipsItem.Init(type, sprite, string.Format("PropTipsItemTimerName{0}", TimerName));
			}
		}

		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName { get { return "PropTips";} }
		public void Clear()
		{
		}
	}
}
