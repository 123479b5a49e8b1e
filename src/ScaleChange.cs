/*
 * Pops the object in and out from zero scale. One 0.3 s tween to scale 1 is built in Awake, and
 * ChangeBig and ChangeSmall play it forwards or backwards.
 */
using UnityEngine;
using DG.Tweening;
using valneza.com;

public class ScaleChange : MonoBehaviour
{
	private Tween tween;

	private float costTime = 0.3f;
	private void Awake()
	{
		transform.localScale = Vector3.zero;
		this.tween = this.transform.DOScale(1, costTime);
		this.tween = MyTool.GetNoKillNoRunTween(this.tween);
	}

	public void ChangeBig()
	{
		tween.PlayForward();
	}

	public void ChangeSmall()
	{
		tween.PlayBackwards();
	}
}
