/*
 * Builds one AssistantWeaponOpenImage per saved assistant weapon under this object, all sharing
 * this object's ToggleGroup, and keeps each item's isUnLock in step with the saved
 * CurrentGameLevel.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class AirPlaneBar3 : UIElement
	{
		public GameObject ItemPrefabs;
		ToggleGroup toggleGroup;
		[SerializeField]
		public Toggle AssistantWeaponOpenToggle;
		[SerializeField]
		public Image Main, Assistant, FreeTipBoxOpenImage;
		List<AssistantWeaponOpenImage> AssistantWeaponOpenImages = new List<AssistantWeaponOpenImage>();
		private void Awake()
		{
			// Fetched in Awake so it is already set when Start hands it to every item.
			toggleGroup = GetComponent<ToggleGroup>();
		}
		
		// Start is called before the first frame update
		void Start()
		{
			for (int i = 0; i < MySaveManager.Instance.GetSaveMapping().assistantWeapons.Length; i++)
			{
				AssistantWeaponOpenImage item = Object.Instantiate(ItemPrefabs).GetComponent<AssistantWeaponOpenImage>();
				item.transform.SetParent(transform, false);
				MyTool.LocalUniformization(item.transform);
				// The index i ties each item to the same position in assistantWeapons and in the
				// unlock table.
				item.Init(toggleGroup,i);
				AssistantWeaponOpenImages.Add(item);
			}
			MySaveManager.Instance.GetSaveMapping().CurrentGameLevel.Subscribe(num =>
		   {
			   for (int i = 0; i < AssistantWeaponOpenImages.Count; i++)
			   {
				   // Item i unlocks once the level reaches its threshold; with thresholds 1, 5, 10
				   // and level 5, items 0 and 1 unlock and item 2 stays locked.
				   if (num >= LevelManager.Instance.GetLevelUnlockNum()[i])
					   AssistantWeaponOpenImages[i].isUnLock.Value = true;
				   else
					   AssistantWeaponOpenImages[i].isUnLock.Value = false;
			   }
		   }).AddTo(this);

		}

		public void Clear()
		{
			AssistantWeaponOpenToggle = null;
			Main = null;
			Assistant = null;
			FreeTipBoxOpenImage = null;
		}

		public override string ComponentName => "AirPlaneBar3";
	}
}
