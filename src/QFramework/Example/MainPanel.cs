/*
 * Runs the game's main menu screen. It binds the coin, physical power and diamond counters to the
 * save data, opens the exchange and settings panels, and runs three bottom upgrade pages as
 * toggles. It reacts to logic messages for fight, win, lose, resurgence, main menu and pop tips.
 * Seven tweens built once in OnInit move the top bars, logo, bottom bar, coin button and start
 * button out when a fight starts and back in later. OnInit must run before any handler, because it
 * builds those tweens, finds the player and fills mData, and Update uses the shared
 * bottomPageRefCount to raise or lower the player while in the main menu.
 */
using System;
using DG.Tweening;
using Lean.Pool;
using QFramework;
using QFramework.Example;
using QFramework.Log;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Random = UnityEngine.Random;

namespace QFramework.Example
{
  public class MainPanel : UIPanel,ISingleton, IMsgSender,IMsgReceiver
  {
    public const string NAME = "MainPanel";

    #region [UIProperty]
    /// <summary>
    /// 开始游戏按钮
    /// </summary>
    [SerializeField] public Button StartGameButton;

    [SerializeField]
    public CoinImage CoinImage;

    [SerializeField]
    public Text CoinLText;

    [SerializeField]
    public Button CoinAddButton;

    [SerializeField]
    public RectTransform TopBarItemPhysicalPowerGameObject;

    [SerializeField]
    public PhysicalPowerImage PhysicalPowerImage;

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
    
    [SerializeField]
    public Button SetButton;

    [SerializeField]
    public Button BottomBarGameObject;

    [SerializeField]
    public Toggle MainWeaponToggle;

    [SerializeField]
    public Image MainWeaponTipCoinEnoughImage;

    [SerializeField]
    public Toggle AssistantWeaponToggle;

    [SerializeField]
    public Image AssistantWeaponTipCoinEnoughImage;

    [SerializeField]
    public Image FreeTryMaxLevelTipImage;
      
    [SerializeField]
    public Image ToggleIconImage;
       
     
    [SerializeField]
    public Toggle EarningsToggle;

    [SerializeField]
    public Image EarningsTipCoinEnoughImage;

    [SerializeField]
    public MainWeaponElement MainWeaponElement;

    [SerializeField]
    public Text LogoLText;

    [SerializeField]
    public LevelBar LevelBar;

    [SerializeField]
    public GetCoinButton GetCoinButton;

    [SerializeField]
    public AssistantWeaponElement AssistantWeaponElement;

    [SerializeField]
    public EarningsElement EarningsElement;

    [SerializeField]
    public FieveDiamandImage FieveDiamandImage;

    [SerializeField]
    public NumberOfStars NumberOfStars;

    [SerializeField]
    public Button LuckWareButton;

    [SerializeField]
    public GameWinImage GameWinImage;

    [SerializeField]
    public RectTransform CommonUIElement;

    [SerializeField]
    public Button DayEarningsPanelOneBarButton;
      
    [SerializeField]
    public Text DayEarningOneMText;

    [SerializeField]
    public Resurgence Resurgence;

    [SerializeField]
    public PropTips PropTips;

    [SerializeField]
    public NewWeaponUnLockTips NewWeaponUnLockTips;

    [SerializeField]
    public PopTips PopTips;

    /// <summary>
    /// Coins waiting to be collected. They are shown in DayEarningOneMText, and GetMoney multiplies
    /// them, pays them out through a CoinGet message and sets them back to zero.
    /// </summary>
    public LongReactiveProperty TempGetCoin = new LongReactiveProperty(0);

    private float FieveDiamandImageShowRatio = 0.05f;

    private float LuckAwardShowRatio = 0.5f;

    #endregion
      
    #region [Event Functions]
    /// <summary>
    /// 当界面接受到一条消息的时候会调用该方法
    /// 参数一 消息的 key； 参数二 消息的内容。
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="msg"></param>
    protected override void ProcessMsg(int eventId,QMsg msg)
    {
    }
   
    #endregion

    #region property_变量声明 

    /// <summary>
    /// 当前是否是向上移动状态
    /// </summary>
    [HideInInspector]
    public bool IsArrivedHightPos;
    /// <summary>
    /// 玩家对象
    /// </summary>
    private Transform myPlayerTrans;

    /// <summary>
    /// 武器管理，用于启用体验模式
    /// </summary>
    
    private WeaponsManager weaponsManager;

    /// <summary>
    /// 自动加载sprite
    /// </summary>
    private AutoLoadSprite ToggleIconImageAutoLoadSprite;

    /// <summary>
    /// 底部UI页打开的数量
    /// </summary>
    [HideInInspector]
    public int bottomPageRefCount;

    /// <summary>
    /// 体验模式
    /// </summary>
    [HideInInspector]
    public IntReactiveProperty AssistantWeaponIsMaxLevelSelectIndex;


    #region  数据层赋值方法

    private MainPanelData mPrivateData = null;

    /// <summary>
    /// The getter creates a MainPanelData on first read, so it never returns null. The setter also
    /// stores the value in the base class's mUIData, so both references stay the same.
    /// </summary>
    public MainPanelData mData
    {
      get { return mPrivateData ?? (mPrivateData = new MainPanelData()); }
      set
      {
        mUIData = value;
        mPrivateData = value;
      }
    }

    #endregion

    /// <summary>
    /// Resolved through MonoSingletonProperty, which ISingleton's OnSingletonInit hooks into.
    /// </summary>
    public static MainPanel Instance
    {
      get { return MonoSingletonProperty<MainPanel>.Instance; }
    }

    /// <summary>
    /// The player height is only adjusted while the game loop reports the main menu state. Other
    /// states leave the player where it is.
    /// </summary>
    void Update()
    {
      var now = MonoSingleton<GameLoop>.Instance.ReturnNowGameState();

      if (now.Equals(GameState.MainMenuGameState))
      {
        RefreshPlayerHeight();
      }
    }

    #endregion

    #region LifeCircle Functions
    /// <summary>
    /// 界面初始化时会调用此方法
    /// </summary>
    /// <param name="uiData">
    /// 在打开界面时传入的数据对象;
    /// 如果界面此前未初始化过，那么该值为null
    /// </param>
    protected override void OnInit(IUIData uiData)
    {
      // A null or wrongly typed uiData falls back to fresh data, so the code below can use mData
      // without a null check.
      mData = uiData as MainPanelData ?? new MainPanelData();

      MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Subscribe((level) =>
      {
        int[] unlockLevels = MonoSingleton<LevelManager>.Instance.GetLevelUnlockNum();
        // Each entry equal to the new level sends one pop tip, so duplicate entries send the tip
        // more than once.
        for (int i = 0; i < unlockLevels.Length; i++)
        {
          if (unlockLevels[i] == level)
          {
            // The empty string and the number land in obj[0] and obj[1] of SendPopTipsCallBack,
            // which uses the number as PopTips.LanguageID.
            MsgDispatcher.SendLogicMsg(this, Consts.SendPopTips, string.Empty, 253);
          }
        }

       }).AddTo(this);
      
      // The scene needs an object tagged MyPlayer with a WeaponsManager on it. Otherwise the next
      // lines fail and the rest of the init does not run.
      myPlayerTrans = GameObject.FindWithTag("MyPlayer").GetComponent<Transform>();
      weaponsManager = myPlayerTrans.GetComponent<WeaponsManager>();
      mData.rectTransformTopBar1 = CoinImage.transform.parent.gameObject.GetComponent<RectTransform>();
      mData.rectTransformTopBar2 = TopBarItemPhysicalPowerGameObject.GetComponent<RectTransform>();
      mData.rectTransformTopBar3 = TopBarItemDiamandGameObject.GetComponent<RectTransform>();
      mData.BottomBarGameObjectRectTransform = BottomBarGameObject.GetComponent<RectTransform>();
      mData.GetCoinButtonTransform = GetCoinButton.GetComponent<RectTransform>();
      mData.LogoLTextTransform = LogoLText.GetComponent<RectTransform>();
      IsArrivedHightPos = false;
      bottomPageRefCount = 0;
      AssistantWeaponIsMaxLevelSelectIndex = new IntReactiveProperty(0);
      ToggleIconImageAutoLoadSprite = ToggleIconImage.GetComponent<AutoLoadSprite>();
      // The first three tweens move the top bars by UILeaveOffsetY. Their durations step down by
      // one UILeaveDelayTime each, so topBar1 finishes first and topBar3 takes the full
      // UILeaveCostTime. The handlers play these stored tweens forward and backward many times, so
      // they are built only once here.
      mData.tween1 = MyTool.GetNoKillNoRunTween(mData.rectTransformTopBar1.DOLocalMoveY(mData.rectTransformTopBar1.anchoredPosition.y + Consts.UILeaveOffsetY, Consts.UILeaveCostTime - Consts.UILeaveDelayTime * 2).SetEase(Consts.UILeaveCurrentEase));
      mData.tween2 = MyTool.GetNoKillNoRunTween(mData.rectTransformTopBar2.DOLocalMoveY(mData.rectTransformTopBar2.anchoredPosition.y + Consts.UILeaveOffsetY, Consts.UILeaveCostTime - Consts.UILeaveDelayTime * 1).SetEase(Consts.UILeaveCurrentEase));
      mData.tween3 = MyTool.GetNoKillNoRunTween(mData.rectTransformTopBar3.DOLocalMoveY(mData.rectTransformTopBar3.anchoredPosition.y + Consts.UILeaveOffsetY, Consts.UILeaveCostTime).SetEase(Consts.UILeaveCurrentEase));
      // The logo, bottom bar and coin button targets are all computed from topBar3's anchored
      // position, not from their own.
      mData.tween4 = MyTool.GetNoKillNoRunTween(mData.LogoLTextTransform.DOLocalMoveY(mData.rectTransformTopBar3.anchoredPosition.y + Consts.UILeaveOffsetY, Consts.UILeaveCostTime).SetEase(Consts.UILeaveCurrentEase));
      mData.tween5 = MyTool.GetNoKillNoRunTween(mData.BottomBarGameObjectRectTransform.DOLocalMoveY(mData.rectTransformTopBar3.anchoredPosition.y - Consts.UILeaveOffsetY, Consts.UILeaveCostTime));
      mData.tween6 = MyTool.GetNoKillNoRunTween(mData.GetCoinButtonTransform.DOLocalMoveX(mData.rectTransformTopBar3.anchoredPosition.x + Consts.UILeaveOffsetY, Consts.UILeaveCostTime));
      // Scaling the start button to 0 hides it during a fight, and PlayBackwards brings it back to
      // its original scale.
      mData.tween7 = MyTool.GetNoKillNoRunTween(StartGameButton.transform.DOScale(0, Consts.UILeaveCostTime));
      // Each reactive property sends its current value as soon as it is subscribed, so the
      // counters show the saved values right away.
      UpdateUI();
     

            
      // The handlers are registered only after the tweens exist, because the fight, win, lose and
      // main menu handlers play those tweens.
      MsgDispatcher.RegisterLogicMsg(this, Consts.GameFightEnter, EnterGameFightReceiveMsg);
      MsgDispatcher.RegisterLogicMsg(this, Consts.GameWinEventEnter, GameWinReceiveMsg);
      MsgDispatcher.RegisterLogicMsg(this, Consts.GameResurgenceStateEnter, ResurgenceStateEnterMsg);
      MsgDispatcher.RegisterLogicMsg(this, Consts.GameLoseEnter, GameLoseEnterMsg);
      MsgDispatcher.RegisterLogicMsg(this, Consts.GameMainMenuEnter, GameMainMenuEnterMsg);
      MsgDispatcher.RegisterLogicMsg(this, Consts.SendPopTips, SendPopTipsCallBack);
      // The TempGetCoin subscription is not tied to this panel with AddTo. It stays alive as long
      // as its source property does.
      TempGetCoin.Subscribe((num) =>
      {
        DayEarningOneMText.text = MyTool.GetShortForNumber(num);
      });
      //加钱按钮
      CoinAddButton.OnClickAsObservable().Subscribe(_ =>
      {
         UIMgr.OpenPanel<ExchangeCoinPanel>(new ExchangeCoinPanelData());
      }).AddTo(this);

      //加体力按钮
      PhysicalPowerAddButton.OnClickAsObservable().Subscribe(_ =>
      {
        OpenExchangePhysicalPowerPanel();
      }).AddTo(this);


      //设置按钮
      SetButton.OnClickAsObservable().Subscribe(_ =>
      {
        UIMgr.OpenPanel<SetPanel>(new SetPanelData(){saveMapping = mData.saveMapping});
      }).AddTo(this);

      //开始游戏按钮
      StartGameButton.OnClickAsObservable().Subscribe(_ =>
      {
        // A click while any bottom page is open only closes the pages. The fight starts only from
        // a click with every toggle off.
        if (!MainWeaponToggle.isOn && !AssistantWeaponToggle.isOn && !EarningsToggle.isOn)
        {
          CanPlayGame();
        }
        CloseAllToggle();
      }).AddTo(this);

      //主武器按钮
      MainWeaponToggle.onValueChanged.AddListener((isOn) =>
      {
        // Every toggle pairs each turn-on with one turn-off, so bottomPageRefCount counts the open
        // pages. Unity only raises onValueChanged when the value really changes, which keeps the
        // count from drifting. Opening a page also hides its "coin enough" tip.
        if (isOn)
        {
          ALLEVEX.Instance.PlaySound("MENU_Pick");
          MainWeaponElement.Show();
          bottomPageRefCount++;
          MainWeaponTipCoinEnoughImage.Hide();
        }
        else
        {    
          MainWeaponElement.Hide();
          bottomPageRefCount--;
        }
      });

      //辅助武器按钮
      AssistantWeaponToggle.onValueChanged.AddListener((isOn) =>
      {
        if (isOn)
        {
          ALLEVEX.Instance.PlaySound("MENU_Pick");
          AssistantWeaponElement.Show();
          bottomPageRefCount++;
          AssistantWeaponTipCoinEnoughImage.Hide();
        }
        else
        {       
          AssistantWeaponElement.Hide();
          bottomPageRefCount--;
        }
      });

      //赚钱按钮
      EarningsToggle.onValueChanged.AddListener((isOn) =>
      {
        if (isOn)
        {
          ALLEVEX.Instance.PlaySound("MENU_Pick");
          EarningsElement.Show();
          bottomPageRefCount++;
          EarningsTipCoinEnoughImage.Hide();
        }
        else
        {      
          EarningsElement.Hide();
          bottomPageRefCount--;
        }
      });

      //看视频按钮
      LuckWareButton.OnClickAsObservable().Subscribe(_ =>
      {
        GotoLuckDraw();
      }).AddTo(this);

      // Collecting from the day earnings bar pays the stored coins once. The video reward in
      // GotoLuckDraw pays them with a random multiplier.
      DayEarningsPanelOneBarButton.OnClickAsObservable().Subscribe(_ =>
      {
        GetMoney(1);
      }).AddTo(this);
     //有效等级改变
     AssistantWeaponIsMaxLevelSelectIndex.Subscribe(num =>
     {
       // The free-try tip shows for indices 0 to 7. Those are the valid assistant weapon slots in
       // the icon switch below. GameMainMenuEnterMsg sets the value to 20 to hide it.
       if (num <= 7)
       {
         FreeTryMaxLevelTipImage.Show();
       }
       else
       {
         FreeTryMaxLevelTipImage.Hide();
       }
     }).AddTo(this);
        
      // The elements must be initialised before the GoldCoin subscription below, because its first
      // immediate call reads their Can... flags.
      MainWeaponElement.Init(mData.saveMapping);
      EarningsElement.Init(mData.saveMapping);
      AssistantWeaponElement.Init(mData.saveMapping);
      GetCoinButton.Init();

      MonoSingleton<MySaveManager>.Instance.SaveMapping.GoldCoin.Subscribe(num =>
      {
        // A tip is only shown when an upgrade is affordable and the element's scale is not
        // Vector3.one. Example: with the main weapon page shut, a gold gain that makes a level up
        // affordable shows MainWeaponTipCoinEnoughImage. The tip is hidden again only when that
        // toggle turns on.
        if (MainWeaponElement.CanAddShootLv.Value || MainWeaponElement.CanAddMainWeaponFirePowerLv.Value)
        {
          if (MainWeaponElement.gameObject.transform.localScale != Vector3.one)
          {
            MainWeaponTipCoinEnoughImage.Show();
          }            
        }

        if (EarningsElement.CanAddGoldCoinValueLv.Value || EarningsElement.CanAddDayEarningsLv.Value)
        {
          if (EarningsElement.gameObject.transform.localScale != Vector3.one)
          {
            EarningsTipCoinEnoughImage.Show();
          }
        }

        if (AssistantWeaponElement.CanAddAssistantWeaponStrengthLv.Value || AssistantWeaponElement.CanAddAssistantWeaponFirePowerLv.Value)
        {
          if (AssistantWeaponElement.gameObject.transform.localScale != Vector3.one)
          {
            AssistantWeaponTipCoinEnoughImage.Show();
          }
        }
      }).AddTo(this);

      //底部图片变化效果
      MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentSelectAssistantWeapon.Subscribe(num =>
      {
        // Indices 0 to 7 each pick a sprite kind for the assistant weapon toggle icon. Any other
        // value leaves the current icon unchanged.
        switch (num)
        {
          case 0:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantRotatingWeapons;
            break;
          case 1:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantCandyWeapons;
            break;
          case 2:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantBombWeapons;
            break;
          case 3:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantLaserWeapons;
            break;
          case 4:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantSwordWeapons;
            break;
          case 5:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantPushingBallWeapons;
            break;
          case 6:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantLigatureWeapons;
            break;
          case 7:
            ToggleIconImageAutoLoadSprite.CurrentSpriteKind = SpriteKind.AssistantTailAfterWeapons;
            break;
          default:
            break;
        }
      }).AddTo(this);
    }

    /// <summary>
    /// Expects obj[0] to be the text (or null) and obj[1] to be a boxed int. A missing second entry
    /// or a non-int in it throws.
    /// </summary>
    private void SendPopTipsCallBack(object[] obj)
    {
      string str = obj[0] as string;
      PopTips.LanguageID = (int) obj[1];
      PopTips.content = str;
      PopTips.Show();
    }

    /// <summary>
    /// The CoinGet message is sent even when the amount is zero, but the coin effect plays only for
    /// a nonzero amount. Example: TempGetCoin 500 and times 3 sends 1500 and then resets to 0.
    /// After the delay, pooled objects are despawned and GameMainMenuEnter is sent. This panel
    /// handles that message itself, which returns the UI to the menu layout.
    /// </summary>
    private void GetMoney(int times)
    {
      ALLEVEX.Instance.PlaySound("MENU B_Back");
      
      MsgDispatcher.SendLogicMsg(this, Consts.CoinGet, TempGetCoin.Value * times);
      if (TempGetCoin.Value != 0)
      {
        ALLEVEX.Instance.BrithPanelCoinEffect();
      }
      TempGetCoin.Value = 0;
      
      this.Delay(1.1f, () =>
      {
        LeanPool.DespawnAll();      
        MsgDispatcher.SendLogicMsg(this, Consts.GameMainMenuEnter);
      });
      
    }

   
    /// <summary>
    /// Tweens 4 to 7 (logo, bottom bar, coin button, start button) play back here. The top bars
    /// already came back in TopBarEnter after the win or lose.
    /// </summary>
    private void GameMainMenuEnterMsg(object[] obj)
    {
      CommonUIElement.Hide();
      if (LuckWareButton.IsActive())
      {
        LuckWareButton.Hide();
      }
      GameWinImage.Hide();
      mData.tween4.PlayBackwards();
      mData.tween5.PlayBackwards();
      mData.tween6.PlayBackwards();
      mData.tween7.PlayBackwards();
      //出现五角星的概率
      if (MyTool.CanBirth(Consts.ShowRate))
      {
        FieveDiamandImage.Show();
      }
      // This roll is separate from the five-star roll above. On success a random index below the
      // level manager's edge is picked, because the int Random.Range excludes its upper bound.
      if (MyTool.CanBirth(Consts.ShowRate))
      {
        AssistantWeaponIsMaxLevelSelectIndex.Value = Random.Range(0, MonoSingleton<LevelManager>.Instance.GetAssistantWeaponMaxRandomLargestEdge());
      }
      else
      {
        AssistantWeaponIsMaxLevelSelectIndex.Value = 20;
      }
         
      // Turns off try mode on the player's weapons whenever the main menu is entered.
      weaponsManager.TryMode.Value = false;
      
    }

    private void ResurgenceStateEnterMsg(object[] obj)
    {
      Resurgence.Show();
    }

    /// <summary>
    /// 当界面被打开时会调用
    /// </summary>
    /// <param name="uiData">打开界面时传入的数据对象</param>

    protected override void OnOpen(IUIData uiData = null)
    {
    }

    /// <summary>
    /// 当界面显示的时候会调用该方法
    /// </summary>
    protected override void OnShow()
    {
    }

    /// <summary>
    /// 当界面被隐藏的时候会调用该方法
    /// </summary>
    protected override void OnHide()
    {
    }

    /// <summary>
    /// 当界面关闭的时候会调用该方法
    /// </summary>
    protected override void OnClose()
    {
    }

    /// <summary>
    /// 抽奖得金币
    /// </summary>
    private void GotoLuckDraw()
    {
      // The int overload excludes the upper bound, so the multiplier is 2 to 7. It is picked
      // before the video plays and used only if the ad callback runs.
      int times = Random.Range(2, 8);
      MonoSingleton<MySaveManager>.Instance.PlayAdVideo(() =>
      {
        GetMoney(times);
      });
    }

    private void UpdateGoldCoinUI()
    {
      // These subscriptions live as long as the panel through AddTo. Calling the Update... methods
      // again would add duplicate listeners.
      mData.saveMapping.GoldCoin.Subscribe(num =>
      {
        CoinLText.text = MyTool.GetShortForNumber(num);
      }).AddTo(this);
    }

    private void UpdatePhysicalPowerUI()
    {
     
       mData.saveMapping.PhysicalPower.Subscribe(num =>
      {
         PhysicalPowerLText.text = MyTool.GetShortForNumber(num);
      }).AddTo(this);
    }

    private void UpdateDiamandUI()
    {
     
      mData.saveMapping.Diamond.Subscribe(num =>
      {
        DiamandLText.text = MyTool.GetShortForNumber(num);
      }).AddTo(this);
    }

    private void UpdateUI()
    {
      // Moves the power text to sibling index 3 so it draws above the earlier siblings, such as
      // the slider, in the top bar item.
      PhysicalPowerLText.transform.SetSiblingIndex(3);
      UpdateGoldCoinUI();
      UpdatePhysicalPowerUI();
      UpdateDiamandUI();

      //UpdatePhysicalPowerSlider的滑动值
      mData.saveMapping.PhysicalPower.Subscribe(num =>
      {
        // The raw power value is written to the slider, so the slider's min and max decide how
        // full it looks.
        PhysicalPowerSlider.value = num;
      }).AddTo(this);
    }

    private void CloseAllToggle()
    {
      // Setting isOn on an open toggle calls its listener, which hides the page and lowers
      // bottomPageRefCount. Toggles that are already off stay untouched.
      MainWeaponToggle.isOn = false;
      AssistantWeaponToggle.isOn = false;
      EarningsToggle.isOn = false;
    }


    /// <summary>
    /// 开始游戏的事件
    /// </summary>
    private void CanPlayGame()
    {
      // CostPPToPlayGame returns whether the cost was paid. Only then is GameFightEnter sent, and
      // this panel handles it in EnterGameFightReceiveMsg.
      if (MonoSingleton<CostSystem>.Instance.CostPPToPlayGame())
      {
        MsgDispatcher.SendLogicMsg(this, Consts.GameFightEnter);
      }
      else
      {
        OpenExchangePhysicalPowerPanel();
      }
    }
    
    
     /// <summary>
     /// 体力不够打开兑换体力Panel的方法
     /// </summary>
     private void OpenExchangePhysicalPowerPanel()
     {
       UIMgr.OpenPanel<ExchangePhysicalPowerPanel>(new ExchangePhysicalPowerPanelData());
     }

    /// <summary>
    /// 进入游戏逻辑层（战斗状态）接受消息的地方启动此方法
    /// </summary>
    /// <param name="obj"></param>
    private void EnterGameFightReceiveMsg(object[] obj)
    {
      // All seven tweens play forward, moving the menu UI out of the way for the fight.
      TopBarLeave();
      NumberOfStars.Show();
      if (FieveDiamandImage.gameObject.activeInHierarchy)
      {
        FieveDiamandImage.Hide();
      }
    }

         
    private void GameWinAndLoseCommon(Action rewindCallback)
    {
      // The top bars start coming back after 0.2 seconds.
      Observable.ReturnUnit().Delay(TimeSpan.FromSeconds(0.2f)).Subscribe((_) =>
      {
        TopBarEnter();       
      }).AddTo(this);

      // tween3 is the longest top-bar tween, so its rewind marks the moment all three bars are
      // back. DOTween's OnRewind replaces any earlier callback, so only the latest win or lose
      // callback runs. It runs the given callback, then after a further 0.42 seconds shows the
      // common UI and maybe the luck button.
      mData.tween3.OnRewind(() =>
      {
        rewindCallback?.Invoke();       
        this.Delay(0.42f, () =>
        {
          CommonUIElementShow();
          //根据几率显示抽奖按钮
          if (MyTool.CanBirth(Consts.ShowRate))
          {
            LuckWareButton.Show();
          }
        });
      });
    }

    /// <summary>
    /// 当通关成功时，游戏逻辑层接受消息后启动一下方法
    /// </summary>
    /// <param name="obj"></param>
    private void GameWinReceiveMsg(object[] obj)
    {
      GameWinAndLoseCommon(() =>
      {
        GameWinImage.Show();
      });
    }

    /// <summary>
    /// 当通关失败时
    /// </summary>
    /// <param name="obj"></param>
    private void GameLoseEnterMsg(object[] obj)
    {
      GameWinAndLoseCommon(null);
    }

    /// <summary>
    /// 顶部，底部条离开状态
    /// </summary>
    private void TopBarLeave()
    {
      mData.tween1.PlayForward();
      mData.tween2.PlayForward();
      mData.tween3.PlayForward();
      mData.tween4.PlayForward();
      mData.tween5.PlayForward();
      mData.tween6.PlayForward();
      mData.tween7.PlayForward();
    }

    /// <summary>
    /// 回到顶部，底部条到位
    /// </summary>
    private void TopBarEnter()
    {
      mData.tween1.PlayBackwards();
      mData.tween2.PlayBackwards();
      mData.tween3.PlayBackwards();
    }
    
    private void CommonUIElementShow()
    {
      CommonUIElement.Show();
    }
    
    /// <summary>
    /// 每帧刷新数据
    /// </summary>
    private void RefreshPlayerHeight()
    {
      // The flag makes each move start once per change, not every frame. Example: opening one page
      // makes the count 1, so the player rises to y -0.72 over 0.6 s. Closing it makes the count
      // 0, so the player goes back down to y -3.
      if (bottomPageRefCount > 0 && !IsArrivedHightPos)
      {
        IsArrivedHightPos = true;
        //缓缓向上移动
        myPlayerTrans.DOLocalMoveY(-0.72f, 0.6f);
      }

      if (bottomPageRefCount == 0 && IsArrivedHightPos)
      {
        IsArrivedHightPos = false;
        //开始偏移量缓缓向下移动
        myPlayerTrans.DOLocalMoveY(-3f, 0.6f);
      }
    }

    /// <summary>
    /// Left empty; ISingleton requires it.
    /// </summary>
    public void OnSingletonInit()
    {
    }

    #endregion

    /// <summary>
    /// Drops every serialized UI reference. Setting mData to null through its setter also clears
    /// mUIData, so a later read of mData creates fresh data.
    /// </summary>
    protected override void ClearUIComponents()
    {
      StartGameButton = null;
      CoinImage = null;
      CoinLText = null;
      CoinAddButton = null;
      TopBarItemPhysicalPowerGameObject = null;
      PhysicalPowerImage = null;
      PhysicalPowerLText = null;
      PhysicalPowerAddButton = null;
      PhysicalPowerSlider = null;
      TopBarItemDiamandGameObject = null;
      DiamandLText = null;
      DiamandAddButton = null;
      SetButton = null;
      BottomBarGameObject = null;
      MainWeaponToggle = null;
      MainWeaponTipCoinEnoughImage = null;
      AssistantWeaponToggle = null;
      AssistantWeaponTipCoinEnoughImage = null;
      FreeTryMaxLevelTipImage = null;
      ToggleIconImage = null;
      EarningsToggle = null;
      EarningsTipCoinEnoughImage = null;
      MainWeaponElement = null;
      LogoLText = null;
      LevelBar = null;
      GetCoinButton = null;
      AssistantWeaponElement = null;
      EarningsElement = null;
      FieveDiamandImage = null;
      NumberOfStars = null;
      LuckWareButton = null;
      GameWinImage = null;
      CommonUIElement = null;
      DayEarningsPanelOneBarButton = null;
      DayEarningOneMText = null;
      Resurgence = null;
      PropTips = null;
      NewWeaponUnLockTips = null;
      PopTips = null;

      mData = null;
    }
  }
}
