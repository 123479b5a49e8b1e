/*
 * Switches a Rigidbody2D between Dynamic and Kinematic through a reactive bool: SetCanMove(true)
 * gives Dynamic and false gives Kinematic.
 */
using UnityEngine;
using UniRx;

public class RigidbodySwitch : MonoBehaviour
{
	public bool is2DMode = true;

	private Rigidbody2D rigidbody2D;

	private BoolReactiveProperty CanMove;

	private void Awake()
	{
		CanMove = new BoolReactiveProperty(true);
		if (is2DMode == true)
		{
			rigidbody2D = GetComponent<Rigidbody2D>();
			// Subscribing emits the current value at once, so the body starts as Dynamic.
			CanMove.Subscribe((canmove) =>
			{
				rigidbody2D.bodyType = canmove == true ? RigidbodyType2D.Dynamic : RigidbodyType2D.Kinematic;
			}).AddTo(this);
		}
	}

	public void SetCanMove(bool canmove)
	{
		CanMove.Value = canmove;
	}
}
