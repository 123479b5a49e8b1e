/*
 * Moves an object out to a local offset and back, turning it to face its travel direction, and
 * calls CricleEnd after each return. Awake records the start, turns Offset into an absolute target
 * and repeats Animation; each run spends half of moveSpeed on each leg.
 */
using System;
using DG.Tweening;
using UnityEngine;
using valneza.com;

public class Object2DCricleMove : MonoBehaviour
{
	public Action CricleEnd;

	public Vector2 Offset;

	public Direction currentDir;

	public Vector2 InitPos;

	public bool isLeftAndRightMove = true;

	public float moveSpeed = 10;

	public Direction CurrentDir
	{
		get
		{
			return this.currentDir;
		}
		set
		{
			// Rotation is reapplied only when the direction changes. Up is 0°, Left 90°, Right
			// -90° and Down 180° about z.
			if (this.currentDir != value)
			{
				this.currentDir = value;
				switch (this.currentDir)
				{
					case Direction.Left:
						base.transform.localRotation = Quaternion.Euler(0, 0, 90);
						break;
					case Direction.Right:
						base.transform.localRotation = Quaternion.Euler(0, 0, -90);
						break;
					case Direction.Up:
						base.transform.localRotation = Quaternion.Euler(0, 0, 0);
						break;
					case Direction.Down:
						base.transform.localRotation = Quaternion.Euler(0, 0, 180);
						break;
				}
			}
		}
	}

	private void Awake()
	{
		this.InitPos = base.transform.localPosition;
		// A start of (1,0) and offset (2,0) gives a target of (3,0).
		Offset += this.InitPos;
		// moveSpeed acts as a period in seconds: with 10, a round trip starts every 10 s and each
		// leg takes 5 s.
		InvokeRepeating("Animation", 0f, moveSpeed);
	}


	private void Animation()
	{
		// InitPos and Offset are local positions, so the tweens move in the parent's space.
		this.transform.DOLocalMove(Offset, this.moveSpeed / 2)
					.OnComplete(() =>
					{
						if (this.isLeftAndRightMove == true)
						{
							CurrentDir = Direction.Right;
						}
						else
						{
							CurrentDir = Direction.Down;
						}
						this.transform.DOLocalMove(InitPos, this.moveSpeed / 2)
									.OnComplete(() =>
									{
										if (isLeftAndRightMove == true)
										{
											CurrentDir = Direction.Left;
										}
										else
										{
											CurrentDir = Direction.Up;
										}
										CricleEnd?.Invoke();
									});
					});
	}
}
