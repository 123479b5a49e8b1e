/*
 * An Enemy variant that registers for the game-win message and dies when it arrives. Its
 * CreateChild override spawns nothing.
 */
using UnityEngine;
using QFramework;
using valneza.com;

public class EnemyAddSelfHp : Enemy, IMsgReceiver
{
	private void Awake()
	{
		// Base setup in AwakeUpdate runs before the message registration.
		this.AwakeUpdate();
	}

	protected override void AwakeUpdate()
	{
		base.AwakeUpdate();
		MsgDispatcher.RegisterLogicMsg(this, Consts.GameWinEventEnter, new System.Action<object[]>(WinCallBack));
	}

	private void WinCallBack(object[] obj)
	{
		this.Die();
	}

	protected override void CreateChild()
	{
	}
}
