/*
 * Invokes action on a 2-second cycle through Shoot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public Action action;

    private float Timer;

    private float CD;
	private void Awake()
	{
        CD = 2;
        Timer = CD;
	}

	private void Update()
    {
        // This matches only when Timer equals CD exactly, which holds right after Awake and after
        // each reset, so the first Update shoots at once.
        if (Timer == CD)
        {
            Shoot();
        }
        Timer -= Time.deltaTime;
        if (Timer < 0)
        {
            Timer = CD;
        }
	}

    public void Shoot()
    {
        action?.Invoke();
    }
}
