/*
 * A pooled bomb bullet that, after saveTime, damages every enemy currently recorded, plays an
 * effect and a sound, and returns itself to the pool. The enemy list is filled and emptied by a
 * child trigger through AddEnemy and RemoveEnemy.
 */
using Lean.Pool;
using QFramework;
using System.Collections.Generic;
using UnityEngine;

public class BulletBomb : IBullet
{
    float saveTime = 3.7f;
    List<Enemy> Enemys = new List<Enemy>();
    public BulletBomb()
    {
    }
    private void OnEnable()
    {
        // Scheduled on every enable, so each reuse from the pool sets its own 3.7 second delay
        // before RecycleObject.
        IActionExtension.Delay(this, saveTime, () =>
        {
            RecycleObject();
        });
    }
    protected override void HitEffect()
    {
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectNukeMuzzleGreen", transform.position, Quaternion.identity);
    }

    protected override void BulletFly()
    {
    }

    protected override void TriggerSet()
    {
    }
    public void AddEnemy(Enemy enemy)
    {
        // Duplicates are ignored, so one enemy takes damage at most once per blast.
        if (!Enemys.Contains(enemy))
        {
            Enemys.Add(enemy);
        }
    }
    public void RemoveEnemy(Enemy enemy)
    {
        Enemys.Remove(enemy);
    }
    public void ClearEnemys()
    {
        Enemys.Clear();
    }
    public override void RecycleObject()
    {
        if (Enemys.Count != 0)
        {
            for (int i = 0; i < Enemys.Count; i++)
            {
                // Skips entries whose Enemy component was missing or has since been destroyed.
                if (Enemys[i] != null)
                {
                    Enemys[i].BeInjured(demage.Value);
                }
            }
        }
        // Cleared before despawn so a reused bomb starts with an empty list.
        ClearEnemys();
        HitEffect();
        ALLEVEX.Instance.PlaySound("siclone_explosion");
        LeanPool.Despawn(gameObject, 0);
    }
}
