/*
 * On each enable the object starts at 0.88 scale and tweens back to full size over 0.2 s.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class UIAutoShrinkToNormal : MonoBehaviour
{
	private float shrinkRatio = 0.88f;

	private float costTime = 0.2f;

	private void OnEnable()
	{
		transform.localScale = Vector3.one * shrinkRatio;
		transform.DOScale(1, costTime);
	}
}
