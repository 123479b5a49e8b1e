/*
 * Acts as the game-wide hub that other code reaches through the static Instance. Awake fetches the
 * audio, save, cost and upgrade singletons, loads saved data and language text, picks a language
 * key from the device language, and registers for eight ALLEVEXEvent ids plus the lose message.
 * ProcessMsg then maps each registered id to a save, a volume change, a diamond exchange step or
 * the undo of an unfinished exchange. The public wrappers pass sound, saving, spending, language
 * and save-data requests to the same managers fetched in Awake. It also holds the reactive prop
 * flags, the player's move flag and the camera shake shown on defeat.
 */
using UnityEngine;
using System;
using valneza.com;
using QFramework;
using QFramework.Example;
using DG.Tweening;
using UniRx;
using UnityEngine.Events;
using Object = UnityEngine.Object;

/// <summary>
/// Central game service: forwards sound, saving, spending and language lookup to the managers
/// fetched in Awake, and turns ALLEVEXEvent messages into calls on them.
/// </summary>
public class ALLEVEX : QMonoBehaviour, ISingleton, IMsgReceiver, IMsgSender
{

    #region 子弹类型信息
    public Sprite[] PushBalls;//推力球
    public Sprite[] SwordSprites;//刀剑
    public Sprite[] candySprites;//糖米
    #endregion
    #region 子弹图标UI
    [HideInInspector]
    public Vector3 EffectPos = new Vector3(2.391f, 0.118f, 0);
    [SerializeField]
    public static Vector3 coinflyUITargetSmall;
    public static Vector3 PhysicalPowerUITarget;
    #endregion

    #region 主角移动
    /// <summary>
    /// Null until SetIsMove hands in a property; GetIsMove returns whatever was set last.
    /// </summary>
    private BoolReactiveProperty IsMove;
    #endregion
    #region 道具开关
    public BoolReactiveProperty IsBeatBackMode = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsWeakenThePlanet = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsTakingInTheMachine = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsToReduceThePills = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsOpenFire = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsCallWingman = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsFilllnThePlayKing = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsStunAndCrit = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsGoldBullet = new BoolReactiveProperty(false);
    public BoolReactiveProperty IsWeaponUpgrades = new BoolReactiveProperty(false);
    #endregion
    #region 音频管理
    /// <summary>
    /// The four manager references are filled in Awake and used by every wrapper below, so a
    /// wrapper called before Awake runs would dereference null.
    /// </summary>
    MyAudioManager myAudioManager;
    #endregion
    #region 存储信息
    MySaveManager mySaveManager;
    #endregion
    #region 消费货币
    CostSystem costSystem;
    #endregion
    #region 升级系统
    UpgradeSystem upgradeSystem;
    #endregion

    #region 协程
    private void Awake()
    {
        myAudioManager = MyAudioManager.GetInstance();
        mySaveManager = MonoSingleton<MySaveManager>.Instance;
        costSystem = MonoSingleton<CostSystem>.Instance;
        upgradeSystem = MonoSingleton<UpgradeSystem>.Instance;
        // GetSaveMapping reads through mySaveManager, so the save manager must be fetched on an
        // earlier line; Init also runs before Load, so it gets whatever mapping the save manager
        // holds at that point.
        upgradeSystem.Init(GetSaveMapping());
        Load();
        LoadLanguageList();
        // Runs after the saved data is loaded, so on every start the loaded LanguageKey is
        // replaced by one taken from the device language; nothing here calls Save afterwards.
        AutoSetLanguageKey();

        // Registering these ids makes ProcessMsg receive them; the switch there handles these
        // eight and ignores the rest.
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.SaveMappingChanged);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.AudioChanged);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForGoldCoinConsume);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForGoldCoinAdd);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.ExchangeCoinPanelHide);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForPhysicalPowerConsume);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.DiamondsForPhysicalPowerAdd);
        this.RegisterEvent<ALLEVEXEvent>(ALLEVEXEvent.ExchangePhysicalPowerPanelHide);

        // The lose message comes through MsgDispatcher rather than the ALLEVEXEvent channel, and
        // its only effect here is the camera shake.
        MsgDispatcher.RegisterLogicMsg(this, Consts.GameLoseEnter, PlayerDieCallBack);

    }
    private void Load()
    {
        mySaveManager.Load();
    }
    private void LoadLanguageList()
    {
        mySaveManager.LoadLanguageList();
    }
    private void PlayerDieCallBack(object[] obj)
    {
        ShakeTheCamera();
    }
    #region 多语言
    void SetLanguageKey(int languageKey)
    {
        // Only sets the field on the in-memory save mapping; this method does not call Save.
        mySaveManager.SaveMapping.LanguageKey = languageKey;
    }
    void AutoSetLanguageKey()
    {
        // Maps the device language to a key: Japanese gives 4, both Chinese and ChineseSimplified
        // give 0, and any unlisted language, such as Italian, falls back to 1, the same key as
        // English.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseSimplified://中文简体
            case SystemLanguage.Chinese://中文简体
                SetLanguageKey(0);
                break;
            case SystemLanguage.English://英语
                SetLanguageKey(1);
                break;
            case SystemLanguage.ChineseTraditional://中文繁体
                SetLanguageKey(2);
                break;
            case SystemLanguage.Korean://韩语
                SetLanguageKey(3);
                break;
            case SystemLanguage.Japanese://日语
                SetLanguageKey(4);
                break;
            case SystemLanguage.Indonesian://印尼语
                SetLanguageKey(5);
                break;
            case SystemLanguage.German://德语
                SetLanguageKey(6);
                break;
            case SystemLanguage.French://法语
                SetLanguageKey(7);
                break;
            case SystemLanguage.Spanish://西班牙语
                SetLanguageKey(8);
                break;
            case SystemLanguage.Arabic://阿拉伯语
                SetLanguageKey(9);
                break;
            case SystemLanguage.Russian://俄语
                SetLanguageKey(10);
                break;
            case SystemLanguage.Vietnamese://越南语
                SetLanguageKey(11);
                break;
            case SystemLanguage.Portuguese://葡萄牙语
                SetLanguageKey(12);
                break;
            default:
                SetLanguageKey(1);
                break;
        }
    }
    #endregion


    #region 设置信息
    void SetAllAudioValue(float value)
    {
        // Music and sound get the same value, so one settings value drives both volumes.
        myAudioManager.musicVolume = value;
        myAudioManager.soundVolume = value;
    }
    #endregion
    #region 消费系统
    bool DiamondsForGoldCoin(long changeNum)
    {
        // changeNum is the step: ProcessMsg passes -1 for a consume event and 1 for an add event,
        // and the bool comes straight back from CostSystem.
        return costSystem.DiamondsForGoldCoin(changeNum);
    }
    bool DiamondsForPhysicalPower(long changeNum)
    {
        return costSystem.DiamondsForPhysicalPower(changeNum);
    }
    #endregion
    #endregion

    #region 重写

    public override IManager Manager => GameManager.Instance;


    /// <summary>
    /// Spawn point PlayerBrith uses when it instantiates the player; being static, it does not
    /// depend on any ALLEVEX instance existing.
    /// </summary>
    public static Vector3 playerPos = new Vector3(0, -3, 0);

    public void OnSingletonInit()
    {

    }

    protected override void ProcessMsg(int eventId, QMsg msg)
    {

        switch (eventId)
        {
            //存储信息
            case (int)ALLEVEXEvent.SaveMappingChanged:
                Save();
                break;
            case (int)ALLEVEXEvent.AudioChanged:
                // The as cast yields null if the message is not a SetPanelMsg, and the next line
                // would then throw, so senders of AudioChanged must send that type.
                SetPanelMsg setPanelMsg = msg as SetPanelMsg;
                SetAllAudioValue(setPanelMsg.AudioValue);
                break;
            case (int)ALLEVEXEvent.DiamondsForGoldCoinConsume:
                // Spends one step and reports the outcome to the UI as the first bool of
                // ALLEVEXMsg; the second bool is fixed false.
                SendMsg(new ALLEVEXMsg((int)DTPUIEvent.DiamondsForGoldCoinConsume, DiamondsForGoldCoin(-1), false));
                break;
            case (int)ALLEVEXEvent.DiamondsForGoldCoinAdd:
                // Unlike the consume case, the add result is not reported back.
                DiamondsForGoldCoin(1);
                break;
            case (int)ALLEVEXEvent.ExchangeCoinPanelHide:
                ExchangeCoinPanelMsg exchangePanelMsg = msg as ExchangeCoinPanelMsg;
                // If the panel closes before the exchange is finished, the trade is undone:
                // diamonds come back and the coins bought are taken away at the rate they were
                // bought. For example, 3 diamonds at level 1 return 3 diamonds and take back 30 coins.
                if (!exchangePanelMsg.isFinishedChange)
                {
                    AddConsumable(COSTTYPE.Diamond, exchangePanelMsg.numberOfConsumption);
                    CostConsumable(COSTTYPE.GoldCoin, exchangePanelMsg.numberOfConsumption * UpgradeSystem.Instance.GetFixedCoinNum(Consts.PerPlayCostAndAddPP));
                }
                break;

            case (int)ALLEVEXEvent.DiamondsForPhysicalPowerConsume:
                // Same round trip for physical power, but the result goes in the second bool and
                // the first is false, so the receiver can tell the two exchanges apart by position
                // as well as by id.
                SendMsg(new ALLEVEXMsg((int)DTPUIEvent.DiamondsForPhysicalPowerConsume, false, DiamondsForPhysicalPower(-1)));
                break;
            case (int)ALLEVEXEvent.DiamondsForPhysicalPowerAdd:
                DiamondsForPhysicalPower(1);
                break;
            case (int)ALLEVEXEvent.ExchangePhysicalPowerPanelHide:
                ExchangePhysicalPowerPanelMsg exchangePhysicalPowerPanelMsg = msg as ExchangePhysicalPowerPanelMsg;
                // Undo for physical power: the diamonds are returned and numberOfConsumption times
                // Consts.DiamondsForPhysicalPowerRatio physical power is taken back; if the ratio
                // were 5, closing after 2 diamonds returns 2 diamonds and removes 10 physical
                // power.
                if (!exchangePhysicalPowerPanelMsg.isFinishedChange)
                {
                    AddConsumable(COSTTYPE.Diamond, exchangePhysicalPowerPanelMsg.numberOfConsumption);
                    CostConsumable(COSTTYPE.PhysicalPower, exchangePhysicalPowerPanelMsg.numberOfConsumption * Consts.DiamondsForPhysicalPowerRatio);
                }
                break;
            default:
                break;
        }
    }

    #endregion
    #region 核心功能
    /// <summary>
    /// Resolved through QFramework's MonoSingletonProperty; other classes such as EnemySpawn call
    /// through this, for example to play the win sound.
    /// </summary>
    public static ALLEVEX Instance => MonoSingletonProperty<ALLEVEX>.Instance;

    #region 音频管理

    public void PlaySound(string audioName)
    {
        myAudioManager.PlaySound(audioName);
    }
    public void PlayMusic(string audioName)
    {
        myAudioManager.PlayMusic(audioName);
    }

    #endregion

    #region 存储信息

    public void Save()
    {
        // Also reached through the SaveMappingChanged event in ProcessMsg.
        mySaveManager.Save();
    }
    #endregion

    #region 消费系统
    public void AddConsumable(COSTTYPE type, long num)
    {
        // ProcessMsg uses this and CostConsumable together to reverse an unfinished exchange.
        costSystem.AddConsumable(type, num);
    }
    public bool CostConsumable(COSTTYPE type, long num)
    {
        return costSystem.CostConsumable(type, num);
    }
    #endregion

    #region 多语言
    public string ReturnLanguageMessage(int id)
    {
        // id is looked up by the save manager in the language list loaded during Awake.
        return mySaveManager.ReturnLanguageMessage(id);
    }
    #endregion

    #region 获得其他类方法
    public SaveMapping GetSaveMapping()
    {
        return mySaveManager.GetSaveMapping();
    }
    #endregion

    #region 移动
    public void SetIsMove(BoolReactiveProperty isMove)
    {
        // Stores the reference, not a copy, so later changes to the caller's property are seen
        // through GetIsMove.
        IsMove = isMove;
    }

    public BoolReactiveProperty GetIsMove()
    {
        return IsMove;
    }

    #endregion

    #region  道具
    public void ResetAllPropBool()
    {
        // Each flag is replaced by a new property set to false rather than having Value set on the
        // old one, so code that subscribed to or cached an old property keeps that object and does
        // not see the reset.
        IsBeatBackMode    = new BoolReactiveProperty(false);
        IsWeakenThePlanet = new BoolReactiveProperty(false);
        IsTakingInTheMachine = new BoolReactiveProperty(false);
        IsToReduceThePills = new BoolReactiveProperty(false);
        IsOpenFire = new BoolReactiveProperty(false);
        IsCallWingman = new BoolReactiveProperty(false);
        IsFilllnThePlayKing = new BoolReactiveProperty(false);
        IsStunAndCrit = new BoolReactiveProperty(false);
        IsGoldBullet = new BoolReactiveProperty(false);
        IsWeaponUpgrades = new BoolReactiveProperty(false);
    }

    #endregion

    #region 面板金币效果
    public void BrithPanelCoinEffect()
    {
        // Spawns the EffectCoinSpawn asset at EffectPos and, on the spawned object, calls SetNum
        // on its FlyItemSpawnEffect with Consts.PanelCoinEffectNum, 0.98 and false; the asset must
        // carry that component or GetComponent yields null.
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectCoinSpawn", EffectPos, Quaternion.identity)
        .ApplySelfTo(self => self.GetComponent<FlyItemSpawnEffect>().SetNum(Consts.PanelCoinEffectNum, 0.98F, false));
    }
    #endregion

    #region 抖动效果
    //抖动摄像机
    public void ShakeTheCamera()
    {
         // Shakes only when the saved IsShakeMode setting is on: 0.5 seconds, strength 3, vibrato
         // 10, randomness 90. On completion x and y are set to 0 while z is kept, so the camera
         // ends at x 0, y 0 whatever its position before the shake.
         if(mySaveManager.GetSaveMapping().IsShakeMode.Value)
        {
            Camera.main.DOShakePosition(0.5f, 3, 10, 90, true).OnComplete(()=> {
                Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
            });
        }
    }

    #endregion
    #endregion
}
