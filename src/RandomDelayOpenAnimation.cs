/*
 * Staggers an Animator's start: StartDelay disables it and, only while the object is active,
 * re-enables it after a random delay between zero and a third of Consts.FlyTime.
 */
using QFramework;
using UnityEngine;
using valneza.com;

public class RandomDelayOpenAnimation : MonoBehaviour
{
	private Animator animator;

	private void Awake()
	{
		this.animator = GetComponent<Animator>();
	}

	public void StartDelay()
	{
		if (base.gameObject.activeInHierarchy == true)
		{
			this.animator.enabled = false;
			this.Delay(Random.Range(0f, Consts.FlyTime / 3), () =>
			{
				this.animator.enabled = true;
			});
		}
	}
}
