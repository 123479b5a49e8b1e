/*
 * Prepares effect objects. In 2D mode it puts every child particle renderer on the named sorting
 * layer and removes gravity. On each enable it sets an attached AudioSource's volume from the
 * saved sound volume.
 */
using UnityEngine;
using valneza.com;

public class ParticleEffectsMode : MonoBehaviour
{
	public bool is2DMode = true;

	private AudioSource AudioSource;

	public string layerName = "Effect";

	private void Awake()
	{
		this.AudioSource = GetComponent<AudioSource>();
		if (this.is2DMode == true)
		{
			foreach (ParticleSystem particleSystem in GetComponentsInChildren<ParticleSystem>())
			{
				particleSystem.GetComponent<Renderer>().sortingLayerName = layerName;
				particleSystem.gravityModifier = 0f;
			}
		}
	}

	private void OnEnable()
	{
		if (this.AudioSource != null)
		{
			// Only a saved volume of exactly zero mutes; any other value plays at full volume 1.
			if (MySaveManager.Instance.SaveMapping.soundVolume == 0d)
			{
				this.AudioSource.volume = 0f;
			}
			else
			{
				this.AudioSource.volume = 1f;
			}
		}
	}
}
