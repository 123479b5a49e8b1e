/*
 * Shows a random entry of sprites, picked on each enable and whenever ChangeSprite is called.
 */
using UnityEngine;
using valneza.com;

public class RandomSprite : MonoBehaviour
{
	[HideInInspector]
	public Sprite[] sprites;
	private SpriteRenderer sr;

	private void Awake()
	{
		this.sr = GetComponent<SpriteRenderer>();
	}

	private void OnEnable()
	{
		ChangeSprite();
	}

	public void ChangeSprite()
	{
		this.sr.sprite = MyTool.GetArrayRandomItem(sprites);
	}
}
