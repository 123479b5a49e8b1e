/*
 * Bobs a UI element up by UpOffsetY and back, repeating with a period of twice costTime plus a
 * random pause.
 */
using DG.Tweening;
using UnityEngine;

public class UITipUpDownAnimation : MonoBehaviour
{
	public float RandomCD;

	private RectTransform rectTransform;
	private float InitValue;
	private float TargetValue;

	public float UpOffsetY = 16;
	[Range(0.1f, 1)]
	public float costTime = 0.5f;

	private void Awake()
	{
		this.rectTransform = GetComponent<RectTransform>();
		this.InitValue = this.rectTransform.anchoredPosition.y;
		this.TargetValue = InitValue + this.UpOffsetY;
		// The inspector value of RandomCD is the upper bound of the pause, drawn once: with
		// costTime 0.5 and RandomCD 1, the period falls between 1 and 2 s.
		RandomCD = Random.Range(0, RandomCD);
		InvokeRepeating("UpAndDownAnimation", 0f, costTime * 2 + RandomCD);
	}

	private void UpAndDownAnimation()
	{
		rectTransform.DOLocalMoveY(TargetValue, costTime).OnComplete(delegate ()
		{
			rectTransform.DOLocalMoveY(InitValue, costTime);
		});
	}
}
