/*
 * Keeps the TrailRenderer off until 0.5 seconds after each enable, and turns it off again on
 * disable.
 */
using QFramework;
using UnityEngine;

public class DelayTrailRenderer : MonoBehaviour
{
	TrailRenderer trailRenderer;

	void Awake()
	{
		trailRenderer = GetComponent<TrailRenderer>();
		trailRenderer.enabled = false;
	}
	private void OnEnable()
	{
		this.Delay(0.5f, () =>
		{
			trailRenderer.enabled = true;
		});
	}
    private void OnDisable()
    {
        trailRenderer.enabled = false;
    }
}
