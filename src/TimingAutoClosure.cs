/*
 * Shows a countdown from maxCostTime in a Text and calls endCallback when it ends. Init must run
 * before the object is enabled, because OnEnable writes to CurrentTime. Each enable resets the
 * display and adds a timer named after the GameObject unless one still exists, and DestroyTimer
 * deletes it by that name.
 */
using QFramework.TimeExtend;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class TimingAutoClosure : MonoBehaviour
{
    public Timer timer;
    
    public int maxCostTime = 3;

    private IntReactiveProperty CurrentTime;

    private Action endCallback;

    private Text text;
    public void Init(Text text, Action endCallback)
    {
        this.text = text;
        this.endCallback = endCallback;
        CurrentTime = new IntReactiveProperty(maxCostTime);
        CurrentTime.SubscribeToText(text).AddTo(this);
    }

    void OnEnable()
    {
        CurrentTime.Value = maxCostTime;
        if (Timer.Exist(timer) == false)
        {
            timer = Timer.AddTimer
                (
                maxCostTime,
                this.gameObject.name,
                false,
                true
                )
                .OnUpdated
                (
                (v) =>
                {
                    // v is used as progress from 0 to 1: with a Duration of 3 and v = 0.5, the
                    // text shows (int)1.5 = 1.
                    CurrentTime.Value = (int)(timer.Duration - v * timer.Duration);
                }
                )
                .OnCompleted
                (
                () =>
                {
					endCallback?.Invoke();
                }
                );
        }
    }

    public void DestroyTimer()
    {
        Timer.DelTimer(this.gameObject.name);
    }
}
