using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class MyTimeSpan : MonoBehaviour
{
	private Action end;

	private TimeSpan current;

	private UnityEngine.UI.Text text;

	/// <summary>
	/// Tick length; each tick removes exactly this much from current.
	/// </summary>
	private TimeSpan cost = new TimeSpan(0, 0, 1);//时长间隔

	private IDisposable ticking;

	public void Init(TimeSpan costTime,UnityEngine.UI.Text text,Action end = null)
	{
		this.end = end;
		this.text = text;
		current = costTime;
		UpdateText();
		// Counts down once per second and, on reaching exactly zero, fires end and restarts from
		// costTime, so it repeats until Init runs again or this object is destroyed.
		ticking?.Dispose();
		ticking = Observable.Interval(cost).Subscribe((_) =>
		{
			current -= cost;
			UpdateText();
			// Exact equality works only because costTime is a whole number of ticks; a fractional
			// start would skip zero and keep going negative.
			if (current == new TimeSpan(0,0,0))
			{
				end?.Invoke();
				current = costTime;
			}
		}).AddTo(this);
	}

	private void UpdateText()
    {
		text.text = $"{current.ToString()} +1";
	}
}
