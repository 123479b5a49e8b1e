/*
 * Casts a ray from this object along dir for distance and damages each hit Enemy whose object has
 * TagName. Init sets the tag and damage; dir and distance must be set before RadiationMonitoring
 * runs.
 */
using UnityEngine;
using QFramework;

public class RadiationMonitoring2D : MonoBehaviour
{
	[HideInInspector]
	public Vector2 dir;
	[HideInInspector]
	public float distance;
	RaycastHit2D[] raycastHit2Ds;
	private string TagName;
	private GameObject ColliderOBJ;
	public long Demage;
	public void Init(string TagName, long demage)
	{
		this.TagName = TagName;
		this.Demage = demage;
	}
	public void RadiationMonitoring()
	{
		// RaycastAll returns every collider along the ray, so a single call can hurt several
		// enemies.
		raycastHit2Ds = Physics2D.RaycastAll(transform.position, dir, distance);
		for (int i = 0; i < raycastHit2Ds.Length; i++)
		{
			ColliderOBJ = raycastHit2Ds[i].collider.gameObject;
			if (ColliderOBJ.CompareTag(TagName) == true)
			{
				Enemy enemy = ColliderOBJ.GetComponent<Enemy>();
				if (enemy != null)
				{
					if (enemy.isActiveAndEnabled == true)
					{
						enemy.BeInjured(Demage);
					}
				}
			}
		}
	}
}
