/*
 * Holds the player's gold coins, physical power and diamonds, which live in the ALLEVEX save
 * mapping, and changes them only through AddConsumable and CostConsumable. Each of those two saves
 * through MySaveManager afterwards. Logic messages lead here: coin gain and coin spend messages
 * carry the amount as their first argument, and the game-win message adds the per-play physical
 * power. The two diamond trade methods run a cost first and then, only if it was paid, the
 * matching add.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using System;
using QFramework;
using UniRx;

public class CostSystem : MonoSingleton<CostSystem>, IMsgReceiver
{
    /// <summary>
    /// These are scratch copies for Add and Cost, because properties cannot be passed by ref. Each
    /// operation reloads them from the save-mapping properties below, so they keep no state between
    /// calls.
    /// </summary>
    long goldCoinCount;
    long physicalPowerCount;
    long diamondCount;
    long GoldCoinCount { get => ALLEVEX.Instance.GetSaveMapping().GoldCoin.Value; set => ALLEVEX.Instance.GetSaveMapping().GoldCoin.Value = value; }
    long PhysicalPowerCount { get => ALLEVEX.Instance.GetSaveMapping().PhysicalPower.Value; set => ALLEVEX.Instance.GetSaveMapping().PhysicalPower.Value = value; }
    long DiamondCount { get => ALLEVEX.Instance.GetSaveMapping().Diamond.Value; set => ALLEVEX.Instance.GetSaveMapping().Diamond.Value = value; }
    private void Awake()
    {
        MsgDispatcher.RegisterLogicMsg(this, Consts.GameWinEventEnter, PlayerArrivedPeakAddPP);
        MsgDispatcher.RegisterLogicMsg(this, Consts.CoinExpend, CoinExpend);
        MsgDispatcher.RegisterLogicMsg(this, Consts.CoinGet, CoinGet);
    }

    private void CoinGet(object[] obj)
    {
        // The cast unboxes, so the first message argument must be a boxed long; a boxed int would
        // throw InvalidCastException.
        AddConsumable(COSTTYPE.GoldCoin, (long)obj[0]);
    }

    private void CoinExpend(object[] obj)
    {
        CostConsumable(COSTTYPE.GoldCoin, (long)obj[0]);
    }

    private void PlayerArrivedPeakAddPP(object[] obj)
    {
        AddConsumable(COSTTYPE.PhysicalPower, Consts.PerPlayCostAndAddPP);
    }

    void Add(long num, ref long total)
    {
        total += num;
    }
    /// <summary>
    /// Refuses a cost that would drop below zero and leaves the total unchanged. For example, a
    /// total of 5 with a cost of 7 returns false, while a cost of 5 leaves 0 and returns true.
    /// </summary>
    bool Cost(long num, ref long total)
    {
        if (total - num >= 0)
        {
            total -= num;
            return true;
        }
        return false;
    }
    public void AddConsumable(COSTTYPE costTpe, long num)
    {
        switch (costTpe)
        {
            case COSTTYPE.GoldCoin:
                goldCoinCount = GoldCoinCount;
                Add(num, ref goldCoinCount);
                GoldCoinCount = goldCoinCount;
                break;
            case COSTTYPE.PhysicalPower:
                physicalPowerCount = PhysicalPowerCount;
                Add(num, ref physicalPowerCount);
                // Gains are capped at Consts.MaxPhysicalPower, so any excess is dropped. With a
                // cap of 30 and 28 stored, adding 5 stores 30. Spending is not capped.
                PhysicalPowerCount = Math.Min(physicalPowerCount, Consts.MaxPhysicalPower);
                break;
            case COSTTYPE.Diamond:
                diamondCount = DiamondCount;
                Add(num, ref diamondCount);
                DiamondCount = diamondCount;
                break;
        }
        MySaveManager.Instance.Save();
    }
    public bool CostConsumable(COSTTYPE costTpe, long num)
    {
        // Stays false for any type outside the three cases, and the save below still runs.
        bool Enough = false;
        switch (costTpe)
        {
            case COSTTYPE.GoldCoin:
                goldCoinCount = GoldCoinCount;
                Enough = Cost(num, ref goldCoinCount);
                GoldCoinCount = goldCoinCount;
                break;
            case COSTTYPE.PhysicalPower:
                physicalPowerCount = PhysicalPowerCount;
                Enough = Cost(num, ref physicalPowerCount);
                PhysicalPowerCount = physicalPowerCount;
                break;
            case COSTTYPE.Diamond:
                diamondCount = DiamondCount;
                Enough = Cost(num, ref diamondCount);
                DiamondCount = diamondCount;
                break;
        }
        // Saves even when the cost was refused and nothing changed.
        MySaveManager.Instance.Save();
        return Enough;
    }

    public bool CostPPToPlayGame()
    {
        return CostConsumable(COSTTYPE.PhysicalPower, Consts.PerPlayCostAndAddPP);
    }
    public bool DiamondsForGoldCoin(long changeNum)
    {
        bool Enough = false;
        // -1 means one diamond for coins and 1 means coins back for one diamond; the result says
        // whether the trade was paid. Any other value does nothing and returns false.
        if (changeNum == -1)
        {
            Enough = CostConsumable(COSTTYPE.Diamond, 1);
            if (Enough)
            {
                // The coins paid per diamond come from UpgradeSystem for the per-play power
                // amount; the reverse branch takes back that same amount.
                AddConsumable(COSTTYPE.GoldCoin, UpgradeSystem.Instance.GetFixedCoinNum(Consts.PerPlayCostAndAddPP));
            }
        }
        else if (changeNum == 1)
        {
            // The diamond comes back only when the coins can be taken back.
            Enough = CostConsumable(COSTTYPE.GoldCoin, UpgradeSystem.Instance.GetFixedCoinNum(Consts.PerPlayCostAndAddPP));
            if (Enough)
            {
                AddConsumable(COSTTYPE.Diamond, 1);
            }
        }
        return Enough;
    }
    public bool DiamondsForPhysicalPower(long changeNum)
    {
        bool Enough = false;
        // True only if at least one full ratio of power still fits below the cap. For example,
        // with a cap of 30, a ratio of 10 and 25 power, (30-25)/10 gives 0 and the trade is
        // refused.
        bool CanAddValue = (int)((Consts.MaxPhysicalPower - PhysicalPowerCount) / Consts.DiamondsForPhysicalPowerRatio) > 0;
        if (changeNum == -1 && CanAddValue)
        {
            Enough = CostConsumable(COSTTYPE.Diamond, 1);
            if (Enough)
            {
                AddConsumable(COSTTYPE.PhysicalPower, Consts.DiamondsForPhysicalPowerRatio);
            }
            return Enough;
        }
        else if (changeNum == 1)
        {
            // Selling power back needs no cap check, only at least one ratio's worth of power.
            Enough = CostConsumable(COSTTYPE.PhysicalPower, Consts.DiamondsForPhysicalPowerRatio);
            if (Enough)
            {
                AddConsumable(COSTTYPE.Diamond, 1);
            }
        }
        return Enough;
    }
}
