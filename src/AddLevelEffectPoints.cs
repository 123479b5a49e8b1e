/*
 * Plays an upgrade effect whenever saved weapon levels change. Changes to the main weapon's fire
 * or shoot level spawn it at the Top child. Changes to any assistant weapon's strength or fire
 * power spawn it at both Left and Right. Start finds the three anchor children by name and
 * subscribes to the save mapping's reactive values, so those children must exist when Start runs.
 */
using System;
using QFramework;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;

/// <summary>
/// 武器升级时播放特效
/// </summary>
public class AddLevelEffectPoints : MonoBehaviour, IMsgReceiver
{
    
    private Transform Left;
    private Transform Top;
    private Transform Right;
    
    void Start()
    {
        Left = transform.Find("Left");
        Top = transform.Find("Top");
        Right = transform.Find("Right");
        
        // Skip(1) drops the value a reactive property emits on subscribe, so loading the save
        // plays no effect; AddTo ties each subscription to this component's lifetime.
        MonoSingleton<MySaveManager>.Instance.GetSaveMapping().MainWeaponFireLv
            .Skip(1)
            .Subscribe(_ => 
            {
                WeaponAddLevelSuccess();
            })
            .AddTo(this);
        
        MonoSingleton<MySaveManager>.Instance.GetSaveMapping().MainWeaponShootLv
            .Skip(1)
            .Subscribe(_ => 
            {
                WeaponAddLevelSuccess();
            })
            .AddTo(this);
        
        //所有辅助武器
        for (int i = 0;i < MonoSingleton<MySaveManager>.Instance.GetSaveMapping().assistantWeapons.Length;i++)
        {
            // Each assistant weapon gets two subscriptions, so an array of three weapons yields
            // six.
            MonoSingleton<MySaveManager>.Instance.GetSaveMapping().assistantWeapons[i].StrengthLv
                .Skip(1)
                .Subscribe(_ => 
                {
                    AssistantWeaponAddLevelSuccess();
                })
                .AddTo(this);
            
            MonoSingleton<MySaveManager>.Instance.GetSaveMapping().assistantWeapons[i].FirePower
                .Skip(1)
                .Subscribe(_ => 
                {
                    AssistantWeaponAddLevelSuccess();
                })
                .AddTo(this);
        }

        
    }

    //升级辅助武器成功
    void AssistantWeaponAddLevelSuccess()
    {

        ALLEVEXFactorys
            .GetAssetFactory()
            .LoadEffect("EffectAddLevelSpinPortalBlue", Left.position, Quaternion.identity);
        
        ALLEVEXFactorys
            .GetAssetFactory()
            .LoadEffect("EffectAddLevelSpinPortalBlue", Right.position, Quaternion.identity);

    }

    //升级武器成功
    void WeaponAddLevelSuccess()
    {
        ALLEVEXFactorys
            .GetAssetFactory()
            .LoadEffect("EffectAddLevelSpinPortalBlue", Top.position, Quaternion.identity);
    }

}
