/*
 * Moves a UI element between two states. AnimationShrinkMove scales it to 0.35 and raises it 404.3
 * above its starting y over 0.8 s, and AnimationBigMove restores both.
 */
using UnityEngine;
using DG.Tweening;

public class UIShrinkAndMoveY : MonoBehaviour
{
	private RectTransform rectTransform;
	private float InitPosY;
	private float OffsetY = 404.3f;
	private float CostTime = 0.8f;
	private float shrinkRatio = 0.35f;

	private void Awake()
	{
		this.OffsetY = 404.3f;
		rectTransform = GetComponent<RectTransform>();
		this.InitPosY = rectTransform.anchoredPosition.y;
		// A starting y of -400 gives a raised target of 4.3.
		this.OffsetY = InitPosY + OffsetY;
	}

	public void AnimationShrinkMove()
	{
		rectTransform.DOScale(shrinkRatio, CostTime);
		rectTransform.DOLocalMoveY(OffsetY, CostTime);
	}

	public void AnimationBigMove()
	{
		rectTransform.DOScale(1f, CostTime);
		rectTransform.DOLocalMoveY(InitPosY, CostTime);
	}
}
