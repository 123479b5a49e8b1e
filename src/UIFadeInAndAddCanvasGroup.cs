/*
 * Adds a transparent CanvasGroup in Awake and fades it to full opacity over 0.45 s on each enable.
 * Disabling resets alpha to zero for the next fade.
 */
using DG.Tweening;
using UnityEngine;

public class UIFadeInAndAddCanvasGroup : MonoBehaviour
{
	private CanvasGroup canvasGroup;
	private float costTime = 0.45f;

	private void Awake()
	{
		canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
		canvasGroup.alpha = 0f;
	}

	private void OnEnable()
	{
		canvasGroup.DOFade(1f, costTime)
				.OnComplete(() => { });
	}

	private void OnDisable()
	{
		canvasGroup.alpha = 0;
	}
}
