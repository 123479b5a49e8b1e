/*
 * Wobbles a UI element every 2 s, starting after 2 s, by queuing z-rotations to +20, -20, +10 and
 * -10 degrees and back to 0, each taking 0.3 s.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;

public class UISeesaw : MonoBehaviour
{
	private RectTransform rectTransform;
	private int BigDEG = 20;
	private int smallDEG = 10;
	private float cdTime = 0.3f;

	private void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
		// The five 0.3 s steps add up to 1.5 s, which is under the 2 s repeat period.
		InvokeRepeating("StartAnimationQueue", 2, 2);
	}

	private void StartAnimationQueue()
	{
		this.Sequence()
				.DOTween(() =>
				{
					return rectTransform.DORotate(new Vector3(0, 0, BigDEG), cdTime);
				})
				.DOTween(() =>
				{
					return rectTransform.DORotate(new Vector3(0, 0, -BigDEG), cdTime);
				})
				.DOTween(() =>
				{
					return rectTransform.DORotate(new Vector3(0, 0, smallDEG), cdTime);
				})
				.DOTween(() =>
				{
					return rectTransform.DORotate(new Vector3(0, 0, -smallDEG), cdTime);
				})
				.DOTween(() =>
				{
					return rectTransform.DORotate(new Vector3(0, 0, 0), cdTime);
				})
				.Begin();
	}
}
