/*
 * Runs a panel for trading diamonds for physical power: the reduce button lowers the chosen count
 * and sends an add event, while the add button only sends a consume event, and the count rises
 * only when a ConsumptionFeedback message comes back allowing the conversion. Two values on the
 * panel data feed the two text fields through subscriptions. Opening resets the count and the
 * confirm flag. Hiding sends both values back in one message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UniRx;
using valneza.com;

namespace QFramework.Example
{
	
	public class ExchangePhysicalPowerPanel : UIPanel
	{
		#region 组件
		
		[SerializeField]
		public Button SetPanelCloseArea;
		[SerializeField]
		public Button ExChangeButton;
		[SerializeField]
		public Button ReduceButton;
		[SerializeField]
		public Button AddButton;
		[SerializeField]
		public Text DamandCountText;
		[SerializeField]
		public Text PhysicalPowerCountText;


		public const string NAME = "ExchangePhysicalPowerPanel";



		protected override void ProcessMsg (int eventId, QMsg msg)
		{
			switch (eventId) {
				case (int)ExchangePhysicalPowerPanelEvent.ConsumptionFeedback:
					if (msg is ALLEVEXMsg m) {
						if (m.canConvertIntoPhysicalPower) {
							
							// The count rises only here, after feedback confirms the conversion,
							// not directly in the add button handler.
							mData.numberOfConsumption.Value++;

						}

					}

					break;
			}
			
		}

        protected override void OnInit(IUIData uiData)
		{
			mData = uiData as ExchangePhysicalPowerPanelData ?? new ExchangePhysicalPowerPanelData();//如果 uiData==null，就赋值为 new ExchangePhysicalPowerPanelData()，否则就赋值为 uiData
			
			RegisterEvent<ExchangePhysicalPowerPanelEvent> (
				ExchangePhysicalPowerPanelEvent.ConsumptionFeedback);
			
			
			mData.numberOfConsumption.Subscribe (( num) => {

				DamandCountText.text = MyTool.GetShortForNumber(num);
				
			}); 
			mData.getChangedPhysicalPowerNum.Subscribe (( num) => {

				PhysicalPowerCountText.text = MyTool.GetShortForNumber(num);

			});
			
			SetPanelCloseArea.OnClickAsObservable().Subscribe (_ => {

				this.Hide();
				
			}).AddTo (this);


			ReduceButton.OnClickAsObservable().Subscribe (_ => {
				
				
				 
				ALLEVEX.Instance.PlaySound ("MENU B_Select");

				
				// Keeps the count from going below zero; at zero a click only plays the sound and
				// sends no event.
				if(mData.numberOfConsumption.Value>0){
					mData.numberOfConsumption.Value--;

					
					
					SendEvent<ALLEVEXEvent> (ALLEVEXEvent.DiamondsForPhysicalPowerAdd);

					
				}
				
				
			}).AddTo (this);
			
			AddButton.OnClickAsObservable().Subscribe (_ => {



				ALLEVEX.Instance.PlaySound ("MENU B_Select");


				SendEvent<ALLEVEXEvent> (ALLEVEXEvent.DiamondsForPhysicalPowerConsume);
				
				
				
				
			}).AddTo (this);
			
			ExChangeButton.OnClickAsObservable().Subscribe (_ => {

				ALLEVEX.Instance.PlaySound ("MENU_Pick");

				// Set before Hide so that OnHide reports true; leaving through the close area
				// keeps the false value that OnOpen set.
				mData.isFinishedChange = true;
				this.Hide();
				
			}).AddTo (this);

			

		}

        protected override void OnOpen(IUIData uiData)
		{
			
			// Reset on every open so a count from an earlier session is not carried over.
			mData.numberOfConsumption.Value = 0;
			mData.isFinishedChange = false;
        }

        protected override void OnShow()
		{
			ALLEVEX.Instance.PlaySound ("MENU B_Back");
			
		}

        protected override void OnHide()
		{
			ALLEVEX.Instance.PlaySound ("MENU B_Back");
			// Listeners use the flag to tell a confirmed exchange from a cancelled one, and the
			// count to know how many units were chosen.
			SendMsg (new ExchangePhysicalPowerPanelMsg((int)ALLEVEXEvent.ExchangePhysicalPowerPanelHide, mData.isFinishedChange,mData.numberOfConsumption.Value));

		}

        protected override void OnClose()
		{
		}
		#endregion

		#region 数据

		private ExchangePhysicalPowerPanelData mPrivateData = null;
		
		public ExchangePhysicalPowerPanelData mData
		{
			get
			{
				// Creates the data on first read, so the getter does not return null, even after
				// ClearUIComponents assigns null.
				return mPrivateData ?? (mPrivateData = new ExchangePhysicalPowerPanelData());
			}
			
			set
			{
				// Keeps the base class's data field and this panel's typed field pointing to the
				// same object.
				mUIData = value;
				mPrivateData = value;
			}
		}

		
		#endregion
        protected override void ClearUIComponents()
		{
			
			SetPanelCloseArea = null;
			
			ExChangeButton = null;
			
			ReduceButton = null;
			
			AddButton = null;
			
			DamandCountText = null;
			
			PhysicalPowerCountText = null;
			
			mData = null;
		}
    }
}
