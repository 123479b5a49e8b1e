/*
 * Moves an enemy along Dir every frame during the fight state, flips its horizontal direction off
 * objects tagged HorizontalReflect, and wraps or resets it when it leaves the play area. Setting
 * EnemyAiState to BeHit from outside makes it drift backwards until the setter's delayed callback,
 * DelayTime later, sets Move again.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using QFramework;
using valneza.com;

public class EnemyAI : MonoBehaviour
{
	private EnemyAIState _enemyAiState;

	private float _moveSpeed;

	private Enemy enemy;

	private Vector3 HorizontalDir = new Vector3(5, 0, 0);

	private float DelayTime = 0.03f;

	public Vector3 Dir = new Vector3(-0.85f, -0.85f, 0).normalized;
	public EnemyAIState EnemyAiState
	{
		get => _enemyAiState;
		set
		{
			_enemyAiState = value;
			// The return to Move is scheduled only while the object is active in the hierarchy;
			// otherwise it stays in BeHit until OnEnable sets Move.
			if (_enemyAiState == EnemyAIState.BeHit && this.gameObject.activeInHierarchy == true)
			{
				this.Delay(DelayTime, () =>
				{
					_enemyAiState = EnemyAIState.Move;
				});
			}
		}
	}

	public float MoveSpeed
	{
		// Speed is read from the Enemy component fetched in Awake.
		get => enemy.MoveSpeed;
		set
		{
			_moveSpeed = value;
		}
	}

	private void Awake()
	{
		enemy = GetComponent<Enemy>();
	}

	private void OnEnable()
	{
		this.EnemyAiState = EnemyAIState.Move;
	}

	private void Start()
	{
		this.OnTriggerEnter2DAsObservable().Subscribe(a =>
		{

			if (a.gameObject.CompareTag("HorizontalReflect") == true)
			{
				// Reflecting off the x-axis normal flips only the x part, so (-0.707,-0.707)
				// becomes (0.707,-0.707).
				Vector3 reflectDir = Vector3.Reflect(Dir.normalized, HorizontalDir.normalized);
				this.Dir = reflectDir;
			}
		});
	}
	private void Update()
	{
		if (GameLoop.Instance.ReturnNowGameState() == GameState.GameFightState)
		{
			if (EnemyAiState.Equals(EnemyAIState.Move))
			{
				transform.position = Vector3.MoveTowards(transform.position, this.transform.position + Dir.normalized, Time.deltaTime * MoveSpeed);
				// Below y = -7 the enemy wraps up by 14 units, so y = -7.1 becomes 6.9. Crossing x
				// = ±4.6 instead snaps it to the parent's birth position.
				if (this.transform.position.y < -7f)
				{
					this.transform.position += new Vector3(0, 14f, 0);
				}
				if (this.transform.position.x > 4.6f)
				{
					ResetParentPos();
				}
				if (this.transform.position.x < -4.6f)
				{
					ResetParentPos();
				}

			}
			else if (EnemyAiState.Equals(EnemyAIState.BeHit))
			{
				// The knockback target lies opposite Dir, scaled by localScale.x, but each frame's
				// step is still capped at deltaTime times MoveSpeed.
				this.transform.position = Vector3.MoveTowards(this.transform.position, this.transform.position - Dir.normalized * this.transform.localScale.x, Time.deltaTime * MoveSpeed);
			}

		}
	}

	private void ResetParentPos()
	{
		transform.position = enemy.parentBrithPos;
	}

}
