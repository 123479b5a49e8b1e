// Generate Id:a0e92de9-990b-44e5-960d-5a309f369488
using DG.Tweening;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	// Generate Id:a0e92de9-990b-44e5-960d-5a309f369488
	public class ComLogoPanelData : UIPanelData
	{
	}
	public class ComLogoPanel : UIPanel,IMsgSender
	{
        public const string NAME = "ComLogoPanel";
		ComLogoPanelData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as ComLogoPanelData ?? new ComLogoPanelData();
			// The animation starts as soon as the panel initialises. Nothing else in the panel
			// starts it.
			PlayComLogoAnimation();
		}

		protected override void OnOpen(IUIData uiData)
		{
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		/// <summary>
		/// Waits 2.1 seconds, then fades this object's CanvasGroup to alpha 0 over 0.3 seconds, so
		/// a CanvasGroup must be on the same object. When the fade ends, the panel closes itself,
		/// opens MainPanel with the current save mapping, sends GameMainMenuEnter and starts one of
		/// three music tracks.
		/// </summary>
		void PlayComLogoAnimation()
        {
			this.Delay(2.1f, () =>
			 {
				 this.GetComponent<CanvasGroup>().DOFade(0, 0.3f).OnComplete(() =>
				 {
					 CloseSelf();
					 UIMgr.OpenPanel<MainPanel>(new MainPanelData()
					 {
						 saveMapping = MySaveManager.Instance.GetSaveMapping()
					 });
					 MsgDispatcher.SendLogicMsg(this, Consts.GameMainMenuEnter);
					 // The int overload excludes the upper bound, so num is 0, 1 or 2. The final
					 // else covers 2.
					 int num = UnityEngine.Random.Range(0, 3);
					 string musicName = string.Empty;
					 if(num == 0)
                     {
						 musicName = "Be Faste";
                     }
					 else if(num == 1)
                     {
						 musicName = "Can't Stop Me";
					 }
					 else
                     {
						 musicName = "Let's Rock (ver.1)";
					 }
					 ALLEVEX.Instance.PlayMusic(musicName);
				 });
			 });
		}
		/// <summary>
		/// Lazily created. The setter also writes mUIData.
		/// </summary>
		public ComLogoPanelData mData
		{
			get { return mPrivateData ?? (mPrivateData = new ComLogoPanelData()); }
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
			mData = null;
		}
	}
}
