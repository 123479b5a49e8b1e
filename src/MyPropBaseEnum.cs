using QFramework;
using UniRx;
using UnityEngine;
using valneza.com;

public enum MyPropBaseEnum
{
    /// <summary>
    /// Null is 0, the value of an unset field. The other names match the ALLEVEX prop flags such as
    /// IsOpenFire and IsGoldBullet.
    /// </summary>
    Null,
    /// <summary>
    /// 最强气破击
    /// </summary>
    BestBeatBack,
    
    /// <summary>
    /// 削弱星球
    /// </summary>
    WeakenThePlanet,

    /// <summary>
    /// 吸尘机
    /// </summary>
    TakingInTheMachine,

    /// <summary>
    /// 减丸药
    /// </summary>
    ToReduceThePills,

    /// <summary>
    /// 开火
    /// </summary>
    OpenFire,

    /// <summary>
    /// 叫僚机
    /// </summary>
    CallWingman,

    /// <summary>
    /// 填满游戏王
    /// </summary>
    FilllnThePlayKing,

    /// <summary>
    /// 氮气加速
    /// </summary>
    NitrogenToAccelerate,

    /// <summary>
    /// 金色子弹
    /// </summary>
    GoldBullet,

    /// <summary>
    /// 武器强化
    /// </summary>
    WeaponUpgrades

}
