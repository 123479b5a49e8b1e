/*
 * A beam that stays fixed above the player at a per-slot offset and damages every enemy inside it
 * at a fixed interval. Trigger enter and exit keep the Enemys list up to date, along with each
 * listed enemy's EnemyDieAction subscription, and EnemyDieCallback removes enemies that die inside
 * the beam. UpdateItem moves the beam each frame and calls AttackEnemy once the timer passes
 * AttackCD. RecycleObject unsubscribes and clears the list before despawning, and ChangeBig ties
 * the beam's scale to the IsToReduceThePills flag.
 */
using System;
using System.Collections.Generic;
using QFramework;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class BulletLaser : IBullet, IMsgReceiver
{

    Transform  myplayer;
    Vector3 offset;
    float AttackDemageTimer;
    WeaponsManager weaponsManager;
    public int NameIndex;
    [SerializeField]
    List<Enemy> Enemys = new List<Enemy>();
    float AttackCD = 0.15f;
    private void Awake()
    {
        Enemys = new List<Enemy>();
        // Needs an object tagged MyPlayer that has a WeaponsManager to exist when the beam is
        // created.
        myplayer = GameObject.FindWithTag("MyPlayer").transform;
        weaponsManager = myplayer.GetComponent<WeaponsManager>();
        offset = new Vector3(0, 5, 0);
    }




    protected override void HitEffect()
    {

    }
    protected override void ChangeBig()
    {
        InitScale = transform.localScale.x;

        // The subscription lives as long as this object, so the scale keeps following the flag
        // across pool reuse.
        ALLEVEX.Instance.IsToReduceThePills.Subscribe(IsToReduceThePills =>
        {
              if(IsToReduceThePills)
            {
                // Y is stretched by 1.952225 relative to X; while the flag is set, both axes also
                // grow by bigRatio, which defaults to 1.5.
                transform.localScale = new Vector3(1, 1.952225f, 1) * InitScale * bigRatio;
            }
              else
            {
                transform.localScale = new Vector3(1, 1.952225f, 1) * InitScale;
            }
        }).AddTo(this);
    }

    protected override void UpdateItem()
    {
        transform.position = myplayer.position + weaponsManager.GetFiveOffsetPos(NameIndex) + offset;
        // The timer advances only while the first listed enemy is non-null; an empty list pauses
        // it without resetting it.
        if (Enemys.Count != 0&&Enemys[0]!=null)
        {
            AttackDemageTimer += Time.deltaTime;
            // With AttackCD at 0.15, damage lands on the first frame past 0.15 s, which is the
            // 10th frame at 60 fps, and the leftover time is discarded.
            if (AttackDemageTimer > AttackCD)
            {
                AttackEnemy();
                AttackDemageTimer = 0;
            }
        }

    }

    protected override void TriggerSet()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                Enemy enemy = a.GetComponent<Enemy>();
                if (!Enemys.Contains(enemy))
                {
                    Enemys.Add(enemy);
                    // Subscribing only on the first entry keeps one callback per enemy, which
                    // matches the single unsubscribe on exit or recycle.
                    enemy.EnemyDieAction+=EnemyDieCallback;
                }
            }
            else if (a.CompareTag("BulletBomb"))
            {
                HitEffect();
                a.GetComponent<IBullet>().RecycleObject();
            }

        }).AddTo(this);
        this.OnTriggerExit2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                Enemy enemy = a.GetComponent<Enemy>();
                if (Enemys.Contains(enemy))
                {
                    Enemys.Remove(a.GetComponent<Enemy>());
                    enemy.EnemyDieAction -= EnemyDieCallback;
                }
            }
        }).AddTo(this);
    }

    protected override void BulletFly()
    {
    }

    private void EnemyDieCallback(Enemy enemy)
    {
        if (enemy!=null&&Enemys.Contains(enemy))
        {
            Enemys.Remove(enemy);
        }
    }

    void AttackEnemy()
    {
        if (Enemys.Count != 0)
        {
            for (int i = 0; i < Enemys.Count; i++)
            {
                if (Enemys[i] != null)
                {
                    ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectLaserStormExplosion", Enemys[i].transform.position, Quaternion.identity);
                    Enemys[i].BeInjured(demage.Value);
                }
            }

        }
    }


    public override void RecycleObject()
    {
        AttackDemageTimer = 0;
        // Enemies still inside the beam drop their die callbacks to this laser.
        foreach (Enemy enemy in Enemys)
            enemy.EnemyDieAction -= EnemyDieCallback;
        Enemys.Clear();
        Lean.Pool.LeanPool.Despawn(gameObject);
    }

}
