/*
 * Adds a CanvasGroup that starts transparent and fades it in over 0.35 s on each enable. It resets
 * to zero on disable, so the next enable fades in again.
 */
using DG.Tweening;
using UnityEngine;

public class UIFadeAndAddCanvasGroup : MonoBehaviour
{
	private CanvasGroup canvasGroup;
	private float costTime = 0.35f;

	private void Awake()
	{
		canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
		canvasGroup.alpha = 0;
	}

	private void OnEnable()
	{
		canvasGroup.DOFade(1, costTime);
	}
	private void OnDisable()
	{
		canvasGroup.alpha = 0;
	}
}
