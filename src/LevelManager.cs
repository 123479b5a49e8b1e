/*
 * Raises the saved current level by one on each win until Consts.MaxGameLevel, and answers weapon
 * unlock questions by comparing that level with a fixed table of threshold levels.
 */
using Search;
using System;
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using valneza.com;
using Object = UnityEngine.Object;

public class LevelManager : MonoSingleton<LevelManager>, IMsgReceiver, IMsgSender
{
    [HideInInspector]
    private int[] LevelUnlockNum = new int[] { 0, 5, 30, 45, 60, 90, 110, 150 };
    private void Awake()
    {
        MsgDispatcher.RegisterLogicMsg(this, Consts.GameWinEventEnter, GameWinEventCallBack);
       
    }

    private void GameWinEventCallBack(object[] obj)
    {
        //当前关卡
        if(MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value<Consts.MaxGameLevel)
        {
            MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value++;
        }


    }

    public bool IsCanUnLock(int weaponIndex)
    {
        // weaponIndex outside 0 to 7 makes the array access throw.
        int UnLockNum = LevelUnlockNum[weaponIndex];
        if (MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value >= UnLockNum)
        {
            return true;
        }
        return false;
    }
    public int[] GetLevelUnlockNum()
    {
        return LevelUnlockNum;
    }

    public int GetAssistantWeaponMaxRandomLargestEdge()
    {
        int level = 0;
        // Counts thresholds from the start until the first one not reached: at level 40 it returns
        // 3, for 0, 5 and 30.
        for (int i = 0; i < LevelUnlockNum.Length; i++)
        {
            if (MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value >= LevelUnlockNum[i])
            {
                level++;
            }
            else
            {
                break;
            }
        }

        return level;
    }


}
