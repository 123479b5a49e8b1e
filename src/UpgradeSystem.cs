/*
 * Turns upgrade levels into costs, stats, damage, coin amounts and enemy values. Init stores the
 * save mapping and derives the per-level shoot cooldown step, so it must run before the cooldown
 * methods, since PerLevelCd is 0 until then. The level-message getters depend only on their
 * arguments. The Fixed, enemy and drop getters instead read live values from
 * MySaveManager.Instance. critFixe, MaxOpenFireFixed and perFixedBulletSpeed only hold values from
 * the latest call.
 */
using System;
using System.Linq;
using QFramework;
using UnityEngine;
using valneza.com;

public class UpgradeSystem : MonoSingleton<UpgradeSystem>, IMsgReceiver
{
    float PerLevelCd;
    float CurrentCD;
    SaveMapping SaveMapping;

    long InitFirePower = 1;
    long InitFirePowerCost = 350;

    long InitFiringCost = 78;

    int critFixe;
    int MaxOpenFireFixed;
    private float perFixedBulletSpeed;

    public void Init(SaveMapping saveMapping)
    {
        SaveMapping = saveMapping;
        // The equal step makes level 1 give InitShootCD and level MainWeaponMaxLevel give
        // MaxShootCD, since Init minus (Init − Max) equals Max.
        PerLevelCd = (Consts.InitShootCD - Consts.MaxShootCD) / (Consts.MainWeaponMaxLevel - 1);
    }
    public MainWeaponShootLevelMessage GetMainWeaponShootLevelMessage(int currentLevel)
    {
        CurrentCD = Consts.InitShootCD - PerLevelCd * (currentLevel - 1);
        // The second argument is shots per second, truncated. A cooldown of 0.3 gives 3.33, which
        // becomes 3, and any cooldown above 1 gives 0.
        return new MainWeaponShootLevelMessage(MyTool.GetTheSum(400, currentLevel), (int)(1 / CurrentCD), CurrentCD);
    }
    public MainWeaponFirePowerLevelMessage GetMainWeaponFirePowerLevelMessage(int currentMainWeaponFirePowerLv)
    {
        // Integer division raises the first value by one every 300 levels. Level 299 gives 1 and
        // level 300 gives 2.
        return new MainWeaponFirePowerLevelMessage(currentMainWeaponFirePowerLv / 300 + 1,
            MyTool.GetTheSum(133, currentMainWeaponFirePowerLv),
            currentMainWeaponFirePowerLv * 370,
            currentMainWeaponFirePowerLv * 2);
    }
    public GoldCoinValueLevelMessage GetGoldCoinValueLevelMessage(int currentGoldCoinValueLevel)
    {
        return new GoldCoinValueLevelMessage(MyTool.GetTheSum(300, currentGoldCoinValueLevel),
                                            currentGoldCoinValueLevel * 6);
    }
    public DayEarningLevelMessage GetDayEarningLevelMessage(int currentDayEarningLv)
    {
        return new DayEarningLevelMessage(MyTool.GetTheSum(300, currentDayEarningLv), currentDayEarningLv * 3);
    }
    /// <summary>
    /// The second value is StrengthLv × (id + 4): id 0 gives 4 per level and id 7 gives 11. Any id
    /// outside 0–7 returns null, so callers must check.
    /// </summary>
    public AssistantWeaponStrengthMessage GetAssistantWeaponStrengthMessage(int AssistantWeaponID, int StrengthLv)
    {
        int eachConstant = 6500;
        long tempCost = MyTool.GetTheSum(eachConstant, StrengthLv);
        switch (AssistantWeaponID)
        {
            case 0: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 4, StrengthLv);
            case 1: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 5, StrengthLv);
            case 2: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 6, StrengthLv);
            case 3: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 7, StrengthLv);
            case 4: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 8, StrengthLv);
            case 5: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 9, StrengthLv);
            case 6: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 10, StrengthLv);
            case 7: return new AssistantWeaponStrengthMessage(StrengthLv * tempCost, StrengthLv * 11, StrengthLv);
        }
        return null;
    }
    /// <summary>
    /// Same per-id multiplier as the strength message, with BattlePower fixed at 1. Ids outside 0–7
    /// return null.
    /// </summary>
    public AssistantWeaponFirePowerMessage GetAssistantWeaponFirePowerMessage(int AssistantWeaponID, int FirePowerLv)
    {
        int eachConstant = 300;
        long result = MyTool.GetTheSum(eachConstant, FirePowerLv);
        switch (AssistantWeaponID)
        {
            case 0: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 4, FirePowerLv, BattlePower: 1);
            case 1: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 5, FirePowerLv, BattlePower: 1);
            case 2: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 6, FirePowerLv, BattlePower: 1);
            case 3: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 7, FirePowerLv, BattlePower: 1);
            case 4: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 8, FirePowerLv, BattlePower: 1);
            case 5: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 9, FirePowerLv, BattlePower: 1);
            case 6: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 10, FirePowerLv, BattlePower: 1);
            case 7: return new AssistantWeaponFirePowerMessage(result, FirePowerLv * 11, FirePowerLv, BattlePower: 1);
        }
        return null;
    }
    /// <param name="ratio">爆装比例!!!!</param>
    public long GetFixedCoinNum(long ratio)
    {
        // Equals ratio × (level + 1). Level 4 with ratio 10 gives 50.
        return MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value * ratio + ratio;
    }
    /// <param name="ratio">爆装比例!!!!</param>
    public long GetDayEarningFixedCoinNum(long ratio)
    {
        // Adds DayEarningLv × ratio. Level 4, DayEarningLv 2 and ratio 10 give 50 + 20 = 70.
        return GetFixedCoinNum(ratio) + MySaveManager.Instance.SaveMapping.DayEarningLv.Value * ratio;
    }

    /// <param name="ratio">爆装比例!!!!</param>
    public long GetEnemyFixedCoinNum(long ratio)
    {
        // Same as the day-earning variant, but scaled by GoldCoinValueLv.
        return GetFixedCoinNum(ratio) + MySaveManager.Instance.SaveMapping.GoldCoinValueLv.Value * ratio;
    }
    /// <summary>
    /// A crit triples the damage and max open fire doubles it. With ratio 800, a crit, no max open
    /// fire, level 2 and fire level 5: 800 × 3 × 1 × 2 × 5 = 24000. A game level or fire level of 0
    /// gives 0.
    /// </summary>
    public long GetFixedMainWeaponDamage(bool isCrit, bool isMaxOpenFireFixe, long ratio = 800)
    {
        if (isCrit)
            critFixe = 3;
        else
            critFixe = 1;
        if (isMaxOpenFireFixe)
            MaxOpenFireFixed = 2;
        else
            MaxOpenFireFixed = 1;
        return ratio * critFixe * MaxOpenFireFixed * MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value * MySaveManager.Instance.SaveMapping.MainWeaponFireLv.Value;
    }
    public long GetFixedAssistantWeaponDamage(int id, bool isCrit, bool isMaxOpenFireFixe, long ratio = 1000)
    {
        // For ids 0–7 the passed ratio is ignored and replaced by the per-id value. For example,
        // id 2 always uses 19000.
        switch (id)
        {
            case 0: ratio = 1000; break;
            case 1: ratio = 900; break;
            case 2: ratio = 19000; break;
            case 3: ratio = 700; break;
            case 4: ratio = 1330; break;
            case 5: ratio = 1530; break;
            case 6: ratio = 330; break;
            case 7: ratio = 2300; break;
        }
        if (isCrit)
            critFixe = 3;
        else
            critFixe = 1;
        if (isMaxOpenFireFixe)
            MaxOpenFireFixed = 2;
        else
            MaxOpenFireFixed = 1;
        return ratio * critFixe * MaxOpenFireFixed * MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value * MySaveManager.Instance.SaveMapping.assistantWeapons[id].FirePower.Value;
    }
    public float GetFixedMainWeaponShootCD()
    {
        // Same formula as GetMainWeaponShootLevelMessage, but it reads the saved shoot level and
        // leaves CurrentCD untouched.
        return Consts.InitShootCD - PerLevelCd * (MySaveManager.Instance.SaveMapping.MainWeaponShootLv.Value - 1);
    }
    public float GetFixedBulletSpeed(float Init, float limitValue, int maxGameLevel = 250, bool isNotTween = false)
    {
        // Drops linearly from Init toward limitValue and is clamped there. With Init 10, limit 4
        // and max level 250, the step is 0.024: level 100 gives 7.6, and level 300 would give 2.8,
        // clamped to 4.
        perFixedBulletSpeed = (Init - limitValue) / maxGameLevel;
        return Mathf.Max(Init - perFixedBulletSpeed * MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value, limitValue);
    }
    public long GetEnemyHP()
    {
        // When CanBirth(0.01f) is true, the base is scaled by a random factor from 10 to 20,
        // otherwise from 1 to 2. The cast to long truncates.
        if (MyTool.CanBirth(0.01f))
            return (long)(MyTool.GetTheSum(8000, MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value) * UnityEngine.Random.Range(10f, 20f));
        else
            return (long)(MyTool.GetTheSum(8000, MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value) * UnityEngine.Random.Range(1f, 2f));
    }
    public long GetDropCoin()
    {
        // Level 7 drops 700.
        return MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value * 100;
    }
}
