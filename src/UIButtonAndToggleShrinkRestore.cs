/*
 * Gives a Button, or a Toggle when isButton is false, a press pulse. Each click or value change
 * shrinks it to 0.88 over 0.065 s and then restores it to 1 over another 0.065 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAndToggleShrinkRestore : MonoBehaviour
{
	private Button btn;
	private Toggle toggle;

	public bool isButton = true;

	private float ShrinkRatio = 0.88f;

	private float TotalTimeCost = 0.13f;

	private void Awake()
	{
		if (isButton==true)
		{
			btn = GetComponent<Button>();
			btn.onClick.AddListener(() =>
			{
				Animation();
			});
			// The selectable's own transition is turned off so this pulse is its only press
			// feedback.
			btn.transition = Selectable.Transition.None;
		}
		else
		{
			toggle = GetComponent<Toggle>();
			toggle.onValueChanged.AddListener((isOn)=> 
			{
				Animation();
			});
			toggle.transition = Selectable.Transition.None;
		}

	}

	private void Animation()
	{
		base.transform.DOScale(this.ShrinkRatio, this.TotalTimeCost / 2f)
						.OnComplete(() =>
						{
						base.transform.DOScale(1f, this.TotalTimeCost / 2f);
						});
	}
}
