/*
 * Runs the settings panel, with an audio toggle and a shake-mode toggle that write into the
 * SaveMapping carried by SetPanelData. OnInit stores the data, falling back to an empty
 * SetPanelData, then wires the toggles and the close area. Each toggle change updates the mapping
 * and sends SaveMappingChanged, and the audio toggle also sends an AudioChanged SetPanelMsg.
 * Showing and hiding both play the same menu sound.
 */
using System;
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

namespace QFramework.Example
{
	public class SetPanelData : UIPanelData
	{
		public SaveMapping saveMapping = new SaveMapping();
	}

	public class SetPanelMsg : QMsg
	{
		/// <summary>
		/// Carries the new audio level along with the message id; SetPanel sends 1 when audio is
		/// turned on and 0 when it is turned off.
		/// </summary>
		public SetPanelMsg(int id, float audioValue) : base(id)
		{
			AudioValue = audioValue;
		}

		public float AudioValue;
	}
	public class SetPanel : UIPanel
	{
		public const string NAME = "SetPanel";
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData)
		{   
			mData = uiData as SetPanelData ?? new SetPanelData();
			SetAboutToggle();
			this.RegisterEvent<ExchangeCoinPanelEvent>(ExchangeCoinPanelEvent.ConsumptionFeedback);
			SetPanelCloseArea.OnClickAsObservable().Subscribe(_ =>
			{
				Hide();
			}).AddTo(this);
		}

		protected override void OnOpen(IUIData uiData)
		{
		}

		protected override void OnShow()
		{
			ALLEVEX.Instance.PlaySound("MENU B_Back");		
		}

		protected override void OnHide()
		{
			ALLEVEX.Instance.PlaySound("MENU B_Back");
		}

		protected override void OnClose()
		{
		}
		#region 设置领域

		/// <summary>
		/// Audio counts as on only when music is 0.4 and sound 0.9 (as floats, the precision they are
		/// written with); any other saved pair shows the toggle off.
		/// </summary>
		void SetAboutToggle()
		{
			if ((float)mData.saveMapping.musicVolume == .4f && (float)mData.saveMapping.soundVolume == .9f)
			{
				AudioToggle.isOn = true;
			}
			else
			{
				AudioToggle.isOn = false;
			}

			// Skip(1) drops the state replayed on subscribe, so only a change runs the handler.
			AudioToggle.OnValueChangedAsObservable().Skip(1).Subscribe(isOn =>
			{
				if (isOn)
				{
					mData.saveMapping.musicVolume = .4f;
					mData.saveMapping.soundVolume = .9f;
					// The pair 0.4 and 0.9 set here is exactly what SetAboutToggle checks, so the
					// toggle reads as on again next time.
					this.SendMsg(new SetPanelMsg((int)ALLEVEXEvent.AudioChanged,1));
					ALLEVEX.Instance.PlaySound("MENU B_Back");		
				}
				else
				{
					mData.saveMapping.musicVolume = 0;
					mData.saveMapping.soundVolume = 0;
					this.SendMsg(new SetPanelMsg((int)ALLEVEXEvent.AudioChanged,0));
				}
				this.SendEvent<ALLEVEXEvent>(ALLEVEXEvent.SaveMappingChanged);
			}).AddTo(this);
			// The saved shake mode drives the toggle. Writing back the same value does not
			// re-emit, so the two bindings do not loop.
			mData.saveMapping.IsShakeMode.Subscribe(isOn =>
			{
				ShakeModeToggle.isOn = isOn;
			});
			// With no Skip, this handler also runs once at subscribe time, sending
			// SaveMappingChanged with the current state.
			ShakeModeToggle.OnValueChangedAsObservable().Subscribe(isOn =>
			{
				if (isOn)
				{
					mData.saveMapping.IsShakeMode.Value = true;
					ALLEVEX.Instance.PlaySound("MENU B_Back");	
				}
				else
				{
					mData.saveMapping.IsShakeMode.Value = false;
					ALLEVEX.Instance.PlaySound("MENU B_Back");	
				}
				this.SendEvent<ALLEVEXEvent>(ALLEVEXEvent.SaveMappingChanged);
			}).AddTo(this);
		}
		#endregion
		public SetPanelData mData
		{
			// Reads create an empty SetPanelData on demand, so after ClearUIComponents sets it to
			// null, the next read returns a fresh one.
			get { return mPrivateData ?? (mPrivateData = new SetPanelData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents() 
		{	
			
			SetPanelCloseArea = null;
			AudioToggle = null;
			ChineseTextButton = null;
			EnglishTextButton = null;
			TradChineseButton = null;
			ShakeModeToggle = null;
			mData = null;
		}
		
		[SerializeField]
		public Button SetPanelCloseArea;
		[SerializeField]
		public Toggle AudioToggle;
		[SerializeField]
		public Button ChineseTextButton;
		[SerializeField]
		public Button EnglishTextButton;
		[SerializeField]
		public Button TradChineseButton;
		[SerializeField]
		public Toggle ShakeModeToggle;
		private SetPanelData mPrivateData = null;
	}
}
