/*
 * Dims a background Image. It fades to alpha 0 in Awake and on disable over
 * Consts.InstantaneousRecoveryTime, and to half opacity over costTime on each enable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

public class UIPanelBGAddDepth : MonoBehaviour
{
	public float costTime = 0.4f;

	private Image image;

	private void Awake()
	{
		this.image = GetComponent<Image>();
		this.image.DOFade(0, Consts.InstantaneousRecoveryTime);
	}

	private void OnEnable()
	{
		this.image.DOFade(0.5f, this.costTime);
	}

	private void OnDisable()
	{
		this.image.DOFade(0, Consts.InstantaneousRecoveryTime);
	}
}
