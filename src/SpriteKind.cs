/*
 * Keys for sprites used across the game, in this order: currency icons, panel and button
 * backgrounds, settings toggles, then player, assistant weapon and prop images. Values are
 * implicit positions counted from 0, so inserting or reordering members changes every later
 * number.
 */
using QFramework;
using UniRx;
using UnityEngine;
using valneza.com;

public enum SpriteKind
{
    /// <summary>
    /// GoldCoin, PhysicalPower and Diamond take 0, 1 and 2, matching the COSTTYPE values.
    /// </summary>
    GoldCoin,
    PhysicalPower,
    Diamond,
    ExchangeCoinPanelBG,
    ExchangeCoinPanelTitle,
    ExchangeCoinPanelExchangeButtonBG,
    ExchangeCoinPanelAddButtonBG,
    ExchangeCoinPanelCostButtonBG,
    Set,
    ClickGetBG,
    MaxLevelTryBG,
    TipAddLevel,
    FreeAndVedio,
    ClickGetBG2,
    LuckAwardBG,
    TipBox1,
    TipBox2,
    ChangeArrowIcon,
    MainSceneOpenExchangePanelButtonBG,
    CurrentLevelBGImag,
    ExchangeCoinPanelItemTopBG,
    ExchangeCoinPanelItemBottomBG,
    MainWeaponLogo,
    AssistantWeaponLogo,


    AudioToggle,
    SharkeToggle,
    MainWeaponToggle,
    AssistantWeaponToggle,
    EarningsToggle,
    LuckButtonBG,
    SomeTipBG,
    ResurgenceButtonBG,

    /// <summary>
    /// From here the keys name gameplay images: the player plane, eight assistant weapons and the
    /// prop icons.
    /// </summary>
    MyPlayerPlane,
    AssistantRotatingWeapons,
    AssistantCandyWeapons,
    AssistantBombWeapons,
    AssistantLaserWeapons,
    AssistantSwordWeapons,
    AssistantPushingBallWeapons,
    AssistantLigatureWeapons,
    AssistantTailAfterWeapons,
    PropBestBeatBackTheMaster,
    PropFilllnThePlayKing,
    PropGoldBullet,
    PropOpenFire,
    PropTakingInTheMachine,
    PropToReduceThePills,
    PropWeakenNitrogenToAccelerate,
    PropWeakenThePlanet,
    PropWeaponUpgrade,
    PropCallWingman,
    BigBG

}
