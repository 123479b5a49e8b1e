/*
 * Holds references to the top bar's widgets: the coin image, text and add button; the physical
 * power group with its text, add button and slider; and the diamond group with its text and add
 * button. It adds no behaviour, and Clear drops every reference.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class TopBarItemWrapGameObject : UIElement
	{
		void Awake()
		{
		}

		[SerializeField]
		public CoinImage CoinImage;
		[SerializeField]
		public Text CoinLText;
		[SerializeField]
		public Button CoinAddButton;
		[SerializeField]
		public RectTransform TopBarItemPhysicalPowerGameObject;
		[SerializeField]
		public Text PhysicalPowerLText;
		[SerializeField]
		public Button PhysicalPowerAddButton;
		[SerializeField]
		public Slider PhysicalPowerSlider;
		[SerializeField]
		public RectTransform TopBarItemDiamandGameObject;
		[SerializeField]
		public Text DiamandLText;
		[SerializeField]
		public Button DiamandAddButton;
		protected override void OnBeforeDestroy()
		{
		}

		public override string ComponentName { get { return "TopBarItemWrapGameObject";} }
		public void Clear()
		{
			CoinImage = null;
			CoinLText = null;
			CoinAddButton = null;
			TopBarItemPhysicalPowerGameObject = null;
			PhysicalPowerLText = null;
			PhysicalPowerAddButton = null;
			PhysicalPowerSlider = null;
			TopBarItemDiamandGameObject = null;
			DiamandLText = null;
			DiamandAddButton = null;
		}
	}
}
