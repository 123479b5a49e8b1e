/*
 * Blinks one sprite, or all child sprites when ChangeAll is set, by toggling
 * SpriteRenderer.enabled from a coroutine. Init must run first to pick the renderers and timing.
 * StartGraduallyStealth then invokes start and runs the loop, which invokes end after its last
 * wait.
 */
using System;
using DG.Tweening;
using QFramework;
using UnityEngine;

public class GraduallyStealth : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;

	private SpriteRenderer[] SpriteRenderers;

	private Action start;

	private Action end;

	private float continueTime = 2f;

	private float everyTime = 0.15f;

	private bool ChangeAll;

	private System.Collections.IEnumerator RealStartGraduallyStealth()
	{
		// The loop runs ceil(continueTime / everyTime) times; with the defaults, 2 / 0.15 ≈ 13.33,
		// so count goes 0 to 13, which is 14 waits.
		for (int count = 0; count < continueTime / everyTime; count++)
		{
			yield return new WaitForSeconds(everyTime);
			// Even counts show and odd counts hide, each one everyTime after its wait, so the
			// final toggle lands after end has already run.
			if (count % 2 == 0)
			{
				this.Delay(everyTime, delegate
				{
					if (ChangeAll == true)
					{
						ShowAllSpriteRenderers();
					}
					else
					{
						this.spriteRenderer.enabled = true;
					}
				});
			}
			else
			{
				this.Delay(everyTime, delegate
				{
					if (ChangeAll == true)
					{
						HideAllSpriteRenderers();
					}
					else
					{
						this.spriteRenderer.enabled = false;
					}
				});
			}
		}
		end?.Invoke();
	}

	public void Init(Action start = null, Action end = null, float everyTime = 0.15f, float continueTime = 2f, bool ChangeAll = false)
	{
		if (ChangeAll == true)
		{
			this.SpriteRenderers = GetComponentsInChildren<SpriteRenderer>();
		}
		else
		{
			this.spriteRenderer = GetComponent<SpriteRenderer>();
		}
		this.ChangeAll = ChangeAll;
		this.start = start;
		this.end = end;
		this.everyTime = everyTime;
		this.continueTime = continueTime;
	}

	public void StartGraduallyStealth()
	{
		start?.Invoke();
		// The coroutine is started by name, so RealStartGraduallyStealth must keep that name.
		StartCoroutine("RealStartGraduallyStealth");
	}

	public void ShowAllSpriteRenderers()
	{
		foreach (SpriteRenderer sprite_Renderer in SpriteRenderers)
		{
			sprite_Renderer.enabled = true;
		}
	}

	public void HideAllSpriteRenderers()
	{
		foreach (SpriteRenderer sprite_Renderer in SpriteRenderers)
		{
			sprite_Renderer.enabled = false;
		}
	}
}
