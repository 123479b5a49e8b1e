/*
 * StarFade fades the added CanvasGroup to zero over 0.45 s, then restores alpha to 1 and calls
 * Hide, so the object is opaque the next time it is shown.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;

public class UIFadeOutAndAddCanvasGroup : MonoBehaviour
{
	private CanvasGroup canvasGroup;
	private float costTime = 0.45f;

	private void Awake()
	{
		canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
	}

	public void StarFade()
	{
		canvasGroup.DOFade(0f, costTime)
				.OnComplete(() =>
				{
					canvasGroup.alpha = 1;
					this.Hide();
				});
	}
}
