/*
 * Main player weapon that fires a fan of bullets, one per weapon level, along a spread of
 * direction vectors. Update sets WeaponLv from the upgrade flag or the game level, and each change
 * rebuilds bulletPos through ResetWeapon. Each shot re-reads the fire interval from UpgradeSystem,
 * or uses the FilllnThePlayKing override. It then picks a prefab by the open-fire and reduce-pills
 * flags and spawns each bullet rotated toward its direction.
 */
using UnityEngine;
using Lean.Pool;
using DG.Tweening;
using QFramework;
using valneza.com;
using System.Collections.Generic;
using UnityEngine.PlayerLoop;
using UniRx;
using System;

/// <summary>
/// 自己飞机主武器（ 发射一条直线 ）
/// </summary>
public class MainWeapon : IWeapon, IMsgReceiver
{
    #region 二进制编辑-射击位置

    /// <summary>
    /// Running x offsets for the next right and left spread entries. Each rebuild resets them to
    /// plus and minus perBulletOffset.
    /// </summary>
    float CurrentOffsetValue;
    float CurrentOffsetRight;
    float CurrentOffsetLeft;
    float perBulletOffset = 0.1f;

    /// <summary>
    /// 存储枪口位置（x坐标）
    /// </summary>
    [SerializeField] List<Vector2> bulletPos = new List<Vector2>();
    /// <summary>
    /// Holds indices 0 to bulletPos.Count - 1, from which MyTool.GetRuleThing picks an entry.
    /// </summary>
    int[] tempBulletPosIndex;
    Vector2 tempBulletDir;


    /// <summary>
    /// 枪口高度
    /// </summary>
    float AreaTurnY = 0.5f;

    [SerializeField] private float currentFireCD;

    /// <summary>
    /// Each read fetches the interval from UpgradeSystem and stores it in the serialized field, so
    /// a value given to the setter is overwritten on the next read.
    /// </summary>
    public float CurrentFireCd
    {
        get 
        { 
            currentFireCD = MonoSingleton<UpgradeSystem>.Instance.GetFixedMainWeaponShootCD();
            return currentFireCD; 
        }
        set { currentFireCD = value; }
    }

    /// <summary>
    /// Computed on each read from UpgradeSystem with the stun-and-crit and open-fire flags and a
    /// base of 800. CoinWeapon also uses this value.
    /// </summary>
    public long MainWeaponDemage
    {
        get {
            return MonoSingleton<UpgradeSystem>.Instance.
                GetFixedMainWeaponDamage(ALLEVEX.Instance.IsStunAndCrit.Value, ALLEVEX.Instance.IsOpenFire.Value, 800);
            }
        set {
            _mainWeaponDemage = value;
        }
    }
    private long _mainWeaponDemage;

    #endregion

    int addWeaponLv = 9;

    float FilllnThePlayKingBuffFireRatio = 0.1f;

    public void Awake()
    {
        SpwanOffset = new Vector3(0, 0.35f, 0);
        //（ 初始关卡为1级作武器 ）
        WeaponLv.Subscribe((int val) => { ResetWeapon(val); }).AddTo(this);  
        MonoSingleton<MySaveManager>.Instance.SaveMapping.MainWeaponShootLv.Subscribe(num=>{
            // Re-applies the shot interval when the saved shoot level changes.
            Init(CurrentFireCd);
        }).AddTo(this);
        flySpeed = 10;
    }

    void Update()
    {
        if(ALLEVEX.Instance.IsWeaponUpgrades.Value)
        {
            WeaponLv.Value = Consts.MainWeaponMaxWeaponLv;
        }
        else
        {
            // Integer division gives one weapon level per five game levels, with a minimum of 1.
            // Game level 3 gives 0, which becomes 1; game level 12 gives 2. Setting an unchanged
            // value does not notify, so the spread is rebuilt only on a real change.
            WeaponLv.Value = Mathf.Clamp(MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value / 5
            , 1, Consts.MainWeaponMaxWeaponLv);
        }
    }

    public override void WeaponFire()
    {
        if(ALLEVEX.Instance.IsFilllnThePlayKing.Value)
        {
            // Init resets FireCDTimer to the new interval, so the countdown after this shot uses
            // it.
            Init(Consts.MaxShootCD);
        }
        else
        {
            Init(CurrentFireCd);
        }

        for (int i = 0; i < WeaponLv.Value; i++)
        {
            // bulletPos entries serve as flight directions, not spawn points; every bullet spawns
            // at the same muzzle position.
            tempBulletDir = GetPos();
            if(ALLEVEX.Instance.IsOpenFire.Value)
            {
                if(ALLEVEX.Instance.IsToReduceThePills.Value)
                {
                    CreateBullet("BulletMainOpenFireBig", i);
                }
                else
                {
                   CreateBullet("BulletMainOpenFire", i);
                }
            }
            else
            {
                if(ALLEVEX.Instance.IsToReduceThePills.Value)
                {
                    CreateBullet("BulletMainBig", i);
                }
                else
                {
                   CreateBullet("BulletMain", i);
                }
            }
        }
    }

    void CreateBullet(string name,int i)
    {
        MainBullet bullet =
            ALLEVEXFactorys.GetAssetFactory().LoadEffect(
                name,
                transform.position + SpwanOffset,
                Quaternion.Euler(new Vector3(0,0,tempBulletDir.x>0? -Vector2.Angle(tempBulletDir,new Vector2(0,1)) :Vector2.Angle(tempBulletDir,new Vector2(0,1))
                ))).GetComponent<MainBullet>();
        bullet.Init(tempBulletDir, flySpeed, transform.position + SpwanOffset, MainWeaponDemage,ALLEVEX.Instance.IsStunAndCrit.Value, true, true, 8f);
    }

    Vector2 GetPos()
    {
        return bulletPos[MyTool.GetRuleThing<int>(tempBulletPosIndex,"MainWeapon")];
    }

    void ResetWeapon(int weaponLv)
    {
        ResetCurrentOffsetRightLeft();
        // Resets MyTool's rule for the MainWeapon key, the same key GetPos uses, before the list
        // it indexes changes.
        MyTool.ResetRuleThing("MainWeapon");
        bulletPos.Clear();
        bulletPos.Add(new Vector2(0, AreaTurnY));               //正中心
        // Adds weaponLv - 1 side entries after the centre, so the list length equals weaponLv. For
        // level 4 the x values are 0, 0.1, -0.1 and 0.2.
        for (int i = 0; i < weaponLv; i++)
        {
            if (i == weaponLv - 1)
                break;
            if (i % 2 == 0)
            {

                bulletPos.Add(new Vector2(CurrentOffsetRight, AreaTurnY));
            }
            else
            {
                bulletPos.Add(new Vector2(CurrentOffsetLeft, AreaTurnY));
            }
            AddOffset(i, ref CurrentOffsetRight, ref CurrentOffsetLeft);
        }

        SettempBulletPosIndex();
    }


    /// <summary>
    /// Advances only the side just used: an even index steps right by 0.1, an odd index steps left
    /// by 0.1.
    /// </summary>
    void AddOffset(int index, ref float right, ref float left)
    {
        if (index % 2 == 0)
        {
            right += perBulletOffset;
        }
        else
        {
            left -= perBulletOffset;
        }
    }

    void SettempBulletPosIndex()
    {
        tempBulletPosIndex = new int[bulletPos.Count];
        for (int i = 0; i < bulletPos.Count; i++)
        {
            tempBulletPosIndex[i] = i;
        }
    }

    void ResetCurrentOffsetRightLeft()
    {
        CurrentOffsetRight = perBulletOffset;
        CurrentOffsetLeft = -perBulletOffset;
    }
}
