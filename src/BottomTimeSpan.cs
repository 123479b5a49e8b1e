/*
 * Sets up a MyTimeSpan countdown of Consts.PerMiunteAddOnePhysicalPower minutes whose callback
 * adds one physical power through CostSystem, and fades the countdown text while saved physical
 * power is at or above Consts.MaxPhysicalPower.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using valneza.com;
using Lean.Pool;
using System;
using QFramework;
public class BottomTimeSpan : MonoBehaviour
{
    MyTimeSpan myTimeSpan;
    Text text;
    IReadOnlyReactiveProperty<bool> IsCloseOpenText;
    private void Awake()
    {
        // Maps each physical power value to true when it has reached the cap, and ties the
        // subscription's lifetime to this component.
        IsCloseOpenText = MySaveManager.Instance.GetSaveMapping().PhysicalPower.Select(value => value >= Consts.MaxPhysicalPower).ToReactiveProperty().AddTo(this);
        text = transform.Find("TimeSpanSText").GetComponent<Text>();
        myTimeSpan = GetComponent<MyTimeSpan>();
        myTimeSpan.Init(new TimeSpan(0, Consts.PerMiunteAddOnePhysicalPower, 0), text, () =>
        {
            CostSystem.Instance.AddConsumable(COSTTYPE.PhysicalPower, 1);
        });
        IsCloseOpenText.Subscribe(IsCloseOpenText =>
        {
            if (IsCloseOpenText)
            {
                // Both fades take 0.1 seconds: alpha 0 hides the text when power is full, and
                // alpha 1 shows it again.
                text.DOFade(0, 0.1f);
            }
            else
            {
                text.DOFade(1, 0.1f);
            }
        });
    }

}
