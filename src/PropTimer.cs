/*
 * Counts down each buff flag on the ALLEVEX component beside it. While a flag is true and the game
 * is in GameFightState, its timer grows by the fixed step, and the flag is cleared once the timer
 * passes Consts.buffSaveTime. Taking a prop again calls ResetTimer, so the buff lasts a full
 * period from that moment. Entering a fight clears every flag and timer. ALLEVEX and GameLoop must
 * sit on the same GameObject, because both are fetched with GetComponent.
 */
using UnityEngine;
using valneza.com;
using System;
using UniRx;
using QFramework;
using Michsky.UI.ModernUIPack;
using TMPro;
using UnityEngine.UI;
using Lean.Pool;
using QFramework.TimeExtend;


public class PropTimer : MonoSingleton<PropTimer>, IMsgReceiver
{
    ALLEVEX allevex;
    GameLoop GameLoop;
    /// <summary>
    /// One accumulator per buff, in seconds; only this first one is shown in the Inspector.
    /// </summary>
    [SerializeField] float PropBestBeatBackTimer;
    float IsWeakenThePlanetTimer;
    float IsTakingInTheMachineTimer;
    float IsToReduceThePillsTimer;
    float IsOpenFireTimer;
    float IsCallWingmanTimer;
    float IsFilllnThePlayKingTimer;
    /// <summary>
    /// Counts time for the IsStunAndCrit flag, which NitrogenToAccelerate props set.
    /// </summary>
    float IsNitrogenToAccelerateTimer;
    float IsGoldBulletTimer;
    float IsWeaponUpgradesTimer;
    private void Awake()
    {
        allevex = GetComponent<ALLEVEX>();
        GameLoop = GetComponent<GameLoop>();
        MsgDispatcher.RegisterLogicMsg(this, Consts.GameFightEnter, ResetTimerAndPropBool);

    }
    void ResetTimerAndPropBool(object[] obj)
    {
        // Flags are cleared along with the timers, so no buff carries over into a new fight.
        allevex.ResetAllPropBool();
        PropBestBeatBackTimer = 0f;
        IsWeakenThePlanetTimer = 0f;
        IsTakingInTheMachineTimer = 0f;
        IsToReduceThePillsTimer = 0f;
        IsOpenFireTimer = 0f;
        IsCallWingmanTimer = 0f;
        IsFilllnThePlayKingTimer = 0f;
        IsNitrogenToAccelerateTimer = 0f;
        IsGoldBulletTimer = 0f;
        IsWeaponUpgradesTimer = 0f;
    }
    public void ResetTimer(MyPropBaseEnum currentPropBaseEnum)
    {
        // Only the timer is zeroed here; MyProp sets the flag itself right before calling this.
        switch (currentPropBaseEnum)
        {
            case MyPropBaseEnum.Null:
                break;
            case MyPropBaseEnum.BestBeatBack:
                PropBestBeatBackTimer = 0f;
                break;
            case MyPropBaseEnum.WeakenThePlanet:
                IsWeakenThePlanetTimer = 0f;
                break;
            case MyPropBaseEnum.TakingInTheMachine:
                IsTakingInTheMachineTimer = 0f;
                break;
            case MyPropBaseEnum.ToReduceThePills:
                IsToReduceThePillsTimer = 0f;
                break;
            case MyPropBaseEnum.OpenFire:
                IsOpenFireTimer = 0f;
                break;
            case MyPropBaseEnum.CallWingman:
                IsCallWingmanTimer = 0f;
                break;
            case MyPropBaseEnum.FilllnThePlayKing:
                IsFilllnThePlayKingTimer = 0f;
                break;
            case MyPropBaseEnum.NitrogenToAccelerate:
                IsNitrogenToAccelerateTimer = 0f;
                break;
            case MyPropBaseEnum.GoldBullet:
                IsGoldBulletTimer = 0f;
                break;
            case MyPropBaseEnum.WeaponUpgrades:
                IsWeaponUpgradesTimer = 0f;
                break;

        }
    }
    /// <summary>
    /// The timer is passed by ref so this one method can advance any of the fields. Time stands
    /// still while the flag is false. For example, with buffSaveTime 10 and steps of 0.02, the flag
    /// clears on the first step that takes the timer above 10.
    /// </summary>
    public void UpdateTimer(BoolReactiveProperty boolReactiveProperty, ref float timer)
    {
        if (boolReactiveProperty.Value)
        {
            // Uses fixedDeltaTime, so this must only run from FixedUpdate.
            timer += Time.fixedDeltaTime;
            if (timer > Consts.buffSaveTime)
            {
                boolReactiveProperty.Value = false;
                timer = 0;
            }

        }
    }
    private void FixedUpdate()
    {
        // Outside GameFightState the timers freeze and buffs keep their current state.
        if (GameLoop.ReturnNowGameState().Equals(GameState.GameFightState))
        {
            UpdateTimer(allevex.IsBeatBackMode, ref PropBestBeatBackTimer);
            UpdateTimer(allevex.IsWeakenThePlanet, ref IsWeakenThePlanetTimer);
            UpdateTimer(allevex.IsTakingInTheMachine, ref IsTakingInTheMachineTimer);
            UpdateTimer(allevex.IsToReduceThePills, ref IsToReduceThePillsTimer);
            UpdateTimer(allevex.IsOpenFire, ref IsOpenFireTimer);
            UpdateTimer(allevex.IsCallWingman, ref IsCallWingmanTimer);
            UpdateTimer(allevex.IsFilllnThePlayKing, ref IsFilllnThePlayKingTimer);
            UpdateTimer(allevex.IsStunAndCrit, ref IsNitrogenToAccelerateTimer);
            UpdateTimer(allevex.IsGoldBullet, ref IsGoldBulletTimer);
            UpdateTimer(allevex.IsWeaponUpgrades, ref IsWeaponUpgradesTimer);
        }
    }
}
