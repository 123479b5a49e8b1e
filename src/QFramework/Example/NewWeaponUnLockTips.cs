/*
 * Holds the text widget of the new-weapon unlock tip; it has no behaviour of its own, and Clear
 * drops the reference.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace QFramework.Example
{
	public class NewWeaponUnLockTips : UIElement
	{
		void Awake()
		{
			
		}

		[SerializeField]
		public Text BigRedBackTipsLText;
		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName { get { return "NewWeaponUnLockTips";} }
		public void Clear()
		{
			BigRedBackTipsLText = null;
		}
	}
}
