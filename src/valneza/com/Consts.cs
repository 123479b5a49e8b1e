/*
 * Gathers game-wide values in one static class. These are sound clip names, the main scene name,
 * state-entry and event message strings, and numeric limits for currency, stamina, weapon levels,
 * timings and UI tweens. The names are plain strings matched by whatever reads them, so renaming a
 * value here without matching the asset or the listener breaks the link silently. Members marked
 * const can appear where C# demands constants, such as switch case labels, while the static
 * readonly fields can only be read as ordinary values.
 */
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// With the ratios as they stand, 100 diamonds equal 10 gold coins (100/10) or 4 stamina points
    /// (100/25). The stamina cap of 85 is an exact multiple of PerPlayCostAndAddPP (5), giving 17
    /// steps from full to empty. MaxShootCD holds the smaller value, 0.08, against InitShootCD at
    /// 0.43, so it acts as the floor of the shot interval. Main weapon, coin value, daily earning
    /// and single assistant weapon levels all stop at 300, and MaxGameLevel at 1000.
    /// InstantaneousRecoveryTime is one millionth of a second.
    /// </summary>
    public static class Consts
    {
        //开始页面的音效名字
        public const string FirstSceneBG = "TownTheme";
        //点击关闭按钮的音效名字
        public const string CloseButton = "MENU B_Back";
        //进入底栏的音效名字
        public const string EnterBottomBar = "MENU_Pick";
        //兑换升级的音效名字
        public const string ExchangeUP = "MENU B_Select";
        //购买武器的音效名字
        public const string UpGrade = "Powerup7";
        //食用道具的音效名字
        public const string EatPropSound = "siclone_bonus";
        //切换飞机的音效名字
        public const string ChangePlane = "siclone_extra_life";
        //离线收益收集硬币的音效名字
        public const string CoinGather = "sfx_coin_single2";
        //游戏胜利的音效名
        public const string GameWinSound = "Win sound";
        //敌机爆炸音
        public const string EnemyDieSound = "retro_sound_1_0";
        //主武器子弹碰撞音
        public const string MainWeaponHit = "Hit_00";
        //环绕武器子弹碰撞音
        public const string RotateWeaponHit = "Hit_01";
        //弹幕武器子弹碰撞音
        public const string CandyWeaponHit = "Hit_02";

        //最大设置音效音量值
        public const float maxSoundValue = 0.9f;
        //最大设置音乐音量值
        public const float maxMusicValue = 0.4f;
        //游戏关卡更新上限
        public const int MaxGameLevel = 1000;
        //不变的Panel延迟时间
        public const float PanelDelayTime = 1f;
        //失活物体瞬时回收时间
        public const float InstantaneousRecoveryTime = 0.000001f;
        //加载Panel瞬时停留时间
        public const float LoadPanelTransientTime = .4f;
        //Logo的保留时间
        public const float ComLogoSaveTime = 2.1f;
        //Logo的消失时间
        public const float ComLogoFadeTime = 0.3f;
        //游戏主场景名称
        public const string MainSceneName = "APP";

        //主场景划分多个状态,这是进入装备状态的状态字符串
        public static readonly string GameMainMenuEnter = "GameMainMenuEnter";
        //主场景划分多个状态,这是进入战斗状态的状态字符串
        public static readonly string GameFightEnter = "GameFightEnter";
        //主场景划分多个状态,这是进入领取海量收益状态的状态字符串
        public static readonly string GameWinEventEnter = "GameWinEventEnter";
        //主场景划分多个状态,这是进入复活状态的状态字符串
        public static readonly string GameResurgenceStateEnter = "GameResurgenceStateEnter";
        //主场景划分多个状态,这是进入输状态的状态字符串
        public static readonly string GameLoseEnter = "GameLoseEnter";
        //点击了复活按钮事件名
        public static readonly string ClickToResurgence = "ClickToResurgence";
        //飞出主界面的UI结束事件名
        public static readonly string CoinFlyOverMSGSmall = "CoinFlyOverMSGSmall";
        //UI飞出主界面事件名
        public static readonly string CoinFlyOverMSG = "CoinFlyOverMSG";
        //体力飞出主界面事件名
        public static readonly string PhysicalPowerFlyOverMSG = "PhysicalPowerFlyOverMSG";
        //金币消费事件名
        public static readonly string CoinExpend = "CoinExpend";
        //金币获取事件名
        public static readonly string CoinGet = "CoinGet";
        //每个图层需要动态调整事件名
        public static readonly string ScheduleChange = "ScheduleChange";
        //食用道具事件名
        public static readonly string EatProp = "EatProp";
        //领取离线收益事件名
        public static readonly string ToReceiveTheOffLineEarning = "ToReceiveTheOffLineEarning";
        //发送即时气泡事件名
        public static readonly string SendPopTips = "SendPopTips";

        //每10钻石兑换一金币
        public static readonly long DiamondsForGoldCoinRatio = 10;
        //每25钻石兑换一体力
        public static readonly long DiamondsForPhysicalPowerRatio = 25;
        //体力最大值
        public static readonly long MaxPhysicalPower = 85;
        //每个一分钟赠送一点体力
        public static readonly int PerMiunteAddOnePhysicalPower = 1;
        //每玩一次游戏赠送一次金币
        public static readonly int PerCircleTimeAddGoldCoin = 10;
        //飞行特效飞行的时间
        public static readonly float FlyTime = 1f;
        //UI的移动距离
        public static readonly float UILeaveOffsetY = 800;
        //UI离开时做动画的曲线
        public static readonly DG.Tweening.Ease UILeaveCurrentEase = DG.Tweening.Ease.InOutBack;
        //UI离开动画的时间
        public static readonly float UILeaveCostTime = 1;
        //UI离开动画的延迟时间
        public static readonly float UILeaveDelayTime = .15f;
        //玩家体力最大值
        public static readonly int MyPlayerMaxHp = 3;
        //玩家射击的初始间隔
        public static readonly float InitShootCD = 0.43f;
        //玩家射击的最小间隔
        public static readonly float MaxShootCD = 0.08f;
        //每玩一次游戏花费和得到的体力值
        public static readonly int PerPlayCostAndAddPP = 5;
        //胜利时硬币特效出现的数量
        public static readonly int PanelCoinEffectNum = 30;
        //旋转炮弹持续时间
        public static readonly float buffSaveTime = 10;
        //主武器最大等级的武器
        public static readonly int MainWeaponMaxWeaponLv = 23;
        //主武器的武器等级最大值
        public static readonly int MainWeaponMaxLevel = 300;
        //主武器最大攻击力
        public static readonly int MainWeaponFire = 1000;
        //最大硬币值等级
        public static readonly int GoldCoinValueMaxLevel = 300;
        //每日收益的等级
        public static readonly int DayEarningMaxLevel = 300;
        //最大辅助战力等级
        public static readonly int AssistantStrengthWeapon = 30;
        //单个辅助战力的武器最大等级
        public static readonly int AssistantWeaponFirePowerMaxLevel = 300;
        //飞机射击敌人掉落子敌人数
        public static readonly int EnemyChildCount = 3;
        //出现率
        public static readonly float ShowRate = 0.15f;
    }
}
