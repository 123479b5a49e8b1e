// Generate Id:aed4585e-4f8a-4c76-9471-bae0210aac64
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using valneza.com;

namespace QFramework.Example
{
	// Generate Id:aed4585e-4f8a-4c76-9471-bae0210aac64
	public class DayEarningsPanelData : UIPanelData
	{
		public valneza.com.SaveMapping saveMapping { get; set; }
		/// <summary>
		/// Callers must set this before the panel initialises, because OnInit subscribes to it
		/// directly. GetMoney reads it and then sets it back to 0.
		/// </summary>
		public LongReactiveProperty AddMoney;
	}
	public class DayEarningsPanel : UIPanel,IMsgSender
    {
        public const string NAME = "DayEarningsPanel";

		[SerializeField] public Button SetPanelCloseArea;
		[SerializeField] public Button DayEarningsPanelOneBarButton;
		[SerializeField] public Text DayEarningOneMText;
		[SerializeField] public Button DayEarningsPanelThreeBarButton;
		[SerializeField] public Text ExpendGetSText;
		[SerializeField] public Text DayEarningThreeMText;

		DayEarningsPanelData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{

		}
		protected override void OnInit(IUIData uiData)
        {
            mData = uiData as DayEarningsPanelData ?? new DayEarningsPanelData();

            SetPanelCloseArea.OnClickAsObservable().Subscribe(_ => { Hide(); }).AddTo(this);

		    // ReactiveProperty emits its current value on subscribe, so both texts are filled at
		    // once and refreshed on each change. For example, 1200 shows the formatted 1200 and
		    // the formatted 3600.
		    mData.AddMoney.Subscribe(num => 
            {
                DayEarningOneMText.text = MyTool.GetShortForNumber(num);
				DayEarningThreeMText.text = MyTool.GetShortForNumber(num * 3);
			}).AddTo(this);

            DayEarningsPanelOneBarButton.OnClickAsObservable().Subscribe(_ => 
            {
				GetMoney(1);
			}).AddTo(this);
			DayEarningsPanelThreeBarButton.OnClickAsObservable().Subscribe(_ => 
            {
				// The triple payout happens only inside the callback handed to PlayAdVideo, so
				// whether and when it runs is decided there.
				MySaveManager.Instance.PlayAdVideo(() => 
                {
					GetMoney(3);
				});
			}).AddTo(this);
        }


        /// <summary>
        /// The amount is multiplied and sent before AddMoney is zeroed. Reversing those steps would
        /// send 0. With AddMoney 500 and times 3, CoinGet carries 1500, and zeroing then sets both
        /// texts to zero.
        /// </summary>
        void GetMoney(int times)
        {
			ALLEVEX.Instance.PlaySound("MENU B_Back");
			MsgDispatcher.SendLogicMsg(this, Consts.CoinGet, mData.AddMoney.Value * times);
			MsgDispatcher.SendLogicMsg(this, Consts.ToReceiveTheOffLineEarning);
			mData.AddMoney.Value = 0;
			Hide();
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
		/// The getter creates data lazily. The setter keeps the base mUIData and the private field
		/// pointing at the same object.
		/// </summary>
		public DayEarningsPanelData mData
		{
			get { return mPrivateData ?? (mPrivateData = new DayEarningsPanelData()); }
			set { mUIData = value; mPrivateData = value; }
		}
		protected override void ClearUIComponents()
		{
            SetPanelCloseArea = null;
            DayEarningsPanelOneBarButton = null;
            DayEarningOneMText = null;
            DayEarningsPanelThreeBarButton = null;
            ExpendGetSText = null;
            DayEarningThreeMText = null;

			// After this, the next read of mData builds a fresh, empty data object.
			mData = null;
		}
	}
}
