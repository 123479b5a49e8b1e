/*
 * Each time it is enabled, shows a tip titled with the text for LanguageID and with content as its
 * body, then hides itself after 1.4 seconds. Set both fields before enabling it.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class PopTips : UIElement
	{
		public int LanguageID;
		public string content;
		private void OnEnable()
		{
			PopTipsMText.text = ALLEVEX.Instance.ReturnLanguageMessage(LanguageID);
			PopTipContentLabelMText.text = content;
			this.Delay(1.4f,()=>
			{
				Hide();
			});
		}

		[SerializeField]
		public Text PopTipsMText;
		[SerializeField]
		public Text PopTipContentLabelMText;

		public override string ComponentName { get { return "PopTips";} }
		public void Clear()
		{
			PopTipsMText = null;
			PopTipContentLabelMText = null;
		}
	}
}
