/*
 * On start, grants physical power for the whole minutes passed since the timestamp in the save and
 * computes a pending coin reward. It then listens for a message that clears those coins and
 * restamps the time.
 */
using System;
using QFramework;
using UnityEngine;
using valneza.com;

//离线收益管理类
public class OffOnlineEarningManager:MonoSingleton<OffOnlineEarningManager>
    ,IMsgReceiver
{

    [HideInInspector] public int GivePPValue;
    //当前离线获得的金币
    public long GiveGoldCoin;

    private void Start()
    {
        
        IsGivenUserPPValue();
        MsgDispatcher.RegisterLogicMsg(this,
            Consts.ToReceiveTheOffLineEarning, 
            ToReceiveTheOffLineEarningCallBack);
    }

    private void ToReceiveTheOffLineEarningCallBack(object[] obj)
    {
        GiveGoldCoin = 0;
        UpdateTimeStamp();
    }

    private void IsGivenUserPPValue()
    {
        // A zero timestamp means none is stored yet, so the current time is recorded and nothing
        // is granted.
        if (MySaveManager.Instance.SaveMapping.TimestampMinutes == 0)
        {
            MySaveManager.Instance.SaveMapping.TimestampMinutes = MyTool.GetUnixStartToNowTimeTotalMinutes();
            MySaveManager.Instance.Save();
            return;
        }


        
        // Integer division drops partial intervals: with a divisor of 5, 12 elapsed minutes would
        // give 2 points.
        GivePPValue = (MyTool.GetUnixStartToNowTimeTotalMinutes() - MySaveManager.Instance.SaveMapping.TimestampMinutes)/Consts.PerMiunteAddOnePhysicalPower;
        // The pending coins are the smaller of the two day-earning amounts for 100 and 3600 times
        // the granted points.
        GiveGoldCoin = Math.Min(
            UpgradeSystem.Instance.GetDayEarningFixedCoinNum(GivePPValue * 100),
            UpgradeSystem.Instance.GetDayEarningFixedCoinNum(GivePPValue * 3600)
        );
        
        
        CostSystem.Instance.AddConsumable(COSTTYPE.PhysicalPower,GivePPValue);
        UpdateTimeStamp();
    }

    public void UpdateTimeStamp()
    {
        MySaveManager.Instance.SaveMapping.TimestampMinutes = MyTool.GetUnixStartToNowTimeTotalMinutes();
        MySaveManager.Instance.Save();
    }
}
