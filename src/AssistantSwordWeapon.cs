/*
 * Sword assistant weapon that animates its child BulletSword objects every 3.3 seconds and makes
 * the parent MyPlayer invincible while they swing. Each sword's completeAction is SetAllSprites,
 * which ends the invincibility and gives every sword one shared random sprite from SwordSprites.
 */
using UnityEngine;
using DG.Tweening;
using QFramework;
using valneza.com;
using Lean.Pool;
using DG.Tweening.Core.Easing;

/// <summary>
/// 剑
/// </summary>
public class AssistantSwordWeapon : IWeapon
{
    private MyPlayer myPlayer;
    private BulletSword[] bulletSwords;
    private Sprite currentSr;

    void Awake()
    {
        myPlayer = transform.parent.GetComponent<MyPlayer>();
        WeaponID = 4;
        bulletSwords = GetComponentsInChildren<BulletSword>();
        for (int i = 0; i < bulletSwords.Length; i++)
        {
            bulletSwords[i].completeAction = SetAllSprites;
            // Swords are set up only once, so they receive flySpeed and AssistantDemage as those
            // values stand at Awake.
            bulletSwords[i].Init(Vector3.zero, flySpeed, Vector3.zero,AssistantDemage);
        }
        Init(3.3f);
    }

    /// <summary>
    /// Overridden empty, so this weapon has no per-frame work.
    /// </summary>
    public override void LateUpdateItem()
    {

    }

    public override void WeaponFire()
    {
        myPlayer.IsInvincible = true;
        for (int i = 0; i < bulletSwords.Length; i++)
        {
            bulletSwords[i].Animation();
        }
    }

    public void SetAllSprites()
    {
        myPlayer.IsInvincible = false;
        currentSr = MyTool.GetArrayRandomItem<Sprite>(ALLEVEX.Instance.SwordSprites);
        for (int i = 0; i < bulletSwords.Length; i++)
        {
            bulletSwords[i].SetSprite(currentSr);
        }
    }
}
