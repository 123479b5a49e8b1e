/*
 * Sets a uniform random scale once, within 1 ± offsetScale, which is 0.8 to 1.2 by default.
 */
using UnityEngine;

public class UIRandomScale : MonoBehaviour
{
	public float offsetScale = 0.2f;

	private void Awake()
	{
		this.transform.localScale = Vector3.one * Random.Range(1 - offsetScale, 1 + offsetScale);
	}
}
