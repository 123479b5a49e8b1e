/*
 * Slides a UI element between its starting anchored position and that position plus offset.
 * StartMove goes out, and Homing comes back and then hides the object.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;

public class UIOnlyMove : MonoBehaviour
{
	public Vector2 offset;
	private RectTransform rectTransform;
	private Vector2 InitVector2;
	public float CostTime = 0.33f;
	private void Awake()
	{
		this.rectTransform = base.GetComponent<RectTransform>();
		this.InitVector2 = this.rectTransform.anchoredPosition;
		// offset becomes an absolute target: a start of (0,100) with an offset of (50,0) gives
		// (50,100).
		this.offset = this.InitVector2 + this.offset;
	}

	public void StartMove()
	{
		this.rectTransform.DOLocalMove(offset, this.CostTime);
	}

	public void Homing()
	{
		this.rectTransform.DOLocalMove(this.InitVector2, this.CostTime)
					.OnComplete(() =>
					{
						this.Hide();
					});
	}
}
