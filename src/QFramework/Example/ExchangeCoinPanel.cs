// Generate Id:d8d74319-dd42-4e97-8b1b-7077a9b452ba
using System.Linq;
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using valneza.com;

namespace QFramework.Example
{
    public class ExchangeCoinPanelData : UIPanelData
    {
        /// <summary>
        /// Counts the units chosen in this session. It is raised only by ConsumptionFeedback and
        /// lowered only by the Reduce button.
        /// </summary>
        public ReactiveProperty<long> numberOfConsumption;
        public IReadOnlyReactiveProperty<long> getChangedCoinNum;
        public bool isFinishedChange;

        public ExchangeCoinPanelData()
        {
            numberOfConsumption = new ReactiveProperty<long>(0);
            isFinishedChange = false;
            // ToReactiveProperty subscribes at once and the source emits 0, so the UpgradeSystem
            // singleton and save data must exist when this is constructed. Each unit is worth
            // GetFixedCoinNum(ratio), which is ratio × (level + 1). At level 4 with ratio r, a
            // count of 3 gives 15r.
            getChangedCoinNum = (from item in numberOfConsumption
                                 select item * MonoSingleton<global::UpgradeSystem>.Instance.GetFixedCoinNum(Consts.PerPlayCostAndAddPP))
                                  .ToReactiveProperty();
        }
    }

    /// <summary>
    /// Sent from OnHide, so its receiver can tell a confirmed exchange from a cancelled one and
    /// knows how many units were chosen.
    /// </summary>
    public class ExchangeCoinPanelMsg : QMsg
    {
        public bool isFinishedChange;
        public long numberOfConsumption;

        public ExchangeCoinPanelMsg(int id,bool isFinishedChange, long numberOfConsumption) : base(id)
        {
            this.isFinishedChange = isFinishedChange;
            this.numberOfConsumption = numberOfConsumption;
        }
    }

    public class ExchangeCoinPanel : UIPanel
    {
        public const string NAME = "ExchangeCoinPanel";

        [SerializeField] public Button SetPanelCloseArea;
        [SerializeField] public Button ExChangeButton;
        [SerializeField] public Button ReduceButton;
        [SerializeField] public Button AddButton;
        [SerializeField] public Text DamandCountText;
        [SerializeField] public Text CoinCountText;

        ExchangeCoinPanelData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
            switch (eventId)
            {
                case (int)ExchangeCoinPanelEvent.ConsumptionFeedback:
                    var tempMsg = msg as global::ALLEVEXMsg;
                    // The count grows only when the reply allows conversion. The Add button never
                    // changes it directly.
                    if (tempMsg.canConvertIntoCoin)
                        mData.numberOfConsumption.Value++;
                    break;
            }
        }



        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as ExchangeCoinPanelData ?? new ExchangeCoinPanelData();
            // Without this registration, ProcessMsg would never receive ConsumptionFeedback.
            this.RegisterEvent<ExchangeCoinPanelEvent>(ExchangeCoinPanelEvent.ConsumptionFeedback);

		    mData.numberOfConsumption
                 .Subscribe(num =>
                 {
                     DamandCountText.text = MyTool.GetShortForNumber(num);
                 });

            mData.getChangedCoinNum.Subscribe(num =>
            {
                CoinCountText.text = MyTool.GetShortForNumber(num);
            });

		    SetPanelCloseArea.OnClickAsObservable()
                             .Subscribe(_=> { Hide(); })
                             .AddTo(this);

            ReduceButton.OnClickAsObservable().Subscribe(_ => 
            {
                // The guard stops the count going below zero. The select sound plays even when
                // nothing changes.
                if (mData.numberOfConsumption.Value > 0)
                {
                    mData.numberOfConsumption.Value--;
                    SendEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForGoldCoinAdd);
                }
                ALLEVEX.Instance.PlaySound("MENU B_Select");
            })
			  .AddTo(this);

			AddButton.OnClickAsObservable().Subscribe(_ =>
			{
                ALLEVEX.Instance.PlaySound("MENU B_Select");
				// This only sends the request. The count rises later, in ProcessMsg, if the reply
				// has canConvertIntoCoin set.
				SendEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForGoldCoinConsume);
			})
			  .AddTo(this);

            ExChangeButton.OnClickAsObservable().Subscribe(_ => 
            {
                // The flag must be set before Hide, because OnHide copies it into the outgoing
                // message. Reversing the order would report a cancel.
                mData.isFinishedChange = true;
                Hide();
                ALLEVEX.Instance.PlaySound("MENU_Pick");
            })
				.AddTo(this);
        }

        protected override void OnOpen(IUIData uiData)
        {
			// Each opening starts from zero and unconfirmed. Setting the value also refreshes both
			// texts through the subscriptions.
			mData.numberOfConsumption.Value = 0;
            mData.isFinishedChange = false;
		}
        protected override void OnShow()
        {
            ALLEVEX.Instance.PlaySound("MENU B_Back");
        }
        protected override void OnHide()
        {
            ALLEVEX.Instance.PlaySound("MENU B_Back");
			// Closing through SetPanelCloseArea reaches here with isFinishedChange still false.
			SendMsg(new ExchangeCoinPanelMsg((int)ALLEVEXEvent.ExchangeCoinPanelHide,mData.isFinishedChange, mData.numberOfConsumption.Value));
        }
        protected override void OnClose()
        {
        }
        /// <summary>
        /// Lazily created. The setter keeps mUIData and the private field in sync, and
        /// ClearUIComponents sets it to null so a later read builds new data.
        /// </summary>
        public ExchangeCoinPanelData mData
        {
            get { return mPrivateData ?? (mPrivateData = new ExchangeCoinPanelData()); }
            set { mUIData = value; mPrivateData = value; }
        }
        protected override void ClearUIComponents()
        {
            SetPanelCloseArea = null;
            ExChangeButton = null;
            ReduceButton = null;
            AddButton = null;
            DamandCountText = null;
            CoinCountText = null;
            mData = null;
        }
    }
}
