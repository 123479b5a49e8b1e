using System;
using UniRx;
using UnityEngine;

public class AddHP : MonoBehaviour
{
    [HideInInspector]
    public BoolReactiveProperty IsOn = new BoolReactiveProperty(false);
    [HideInInspector]
    public float cd;
    [HideInInspector]
    public long addHpValue;
    Enemy enemy;
    IDisposable disposable;
    private void Awake()
    {
        enemy = GetComponent<Enemy>();
        // IsOn exists from construction and Init only resets its value, so Init may come after
        // Awake. The current value is emitted on subscribe, so the initial false goes through the
        // off branch.
        IsOn.Subscribe(IsOn =>
        {
            if (IsOn)
            {
                // First heal comes after cd seconds, then every cd seconds until switched off or
                // destroyed.
                disposable = Observable.Interval(TimeSpan.FromSeconds(cd)).Subscribe(_ =>
                {
                    enemy.AddHP(addHpValue);
                }).AddTo(this);
            }
            else
            {
                // Null check covers the first false, before any timer exists.
                if (disposable != null)
                {
                    disposable.Dispose();
                    disposable = null;
                }
            }
        }).AddTo(this);
    }
    public void Init(long addvalue, float cd)
    {
        IsOn.Value = false;
        addHpValue = addvalue;
        this.cd = cd;
    }
    public void Switch(bool isOn)
    {
        // Setting the same value again does not re-emit, so repeated Switch(true) starts one
        // timer.
        IsOn.Value = isOn;
    }
}
