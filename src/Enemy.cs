/*
 * Holds a pooled enemy's hit points and carries out its death. Spawners call EnemyInit to reset a
 * reused instance, register it in EnemySpawn's collections and hook two spawner callbacks onto
 * EnemyDieAction. BeInjured subtracts damage, and once hit points reach zero or below, Die hands
 * the object back to the Lean pool. The resulting OnDisable, when the game is in the fight state,
 * spawns child enemies, coin and confetti effects and possibly a prop, shakes the camera, fires
 * EnemyDieAction and calls the spawner's IsGameWin. AwakeUpdate wires the reactive subscriptions
 * that set the coin count and show the stun effect.
 */
using System;
using System.Timers;
using DG.Tweening;
using QFramework;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.UI;
using valneza.com;
using Random = UnityEngine.Random;

public class Enemy : ICharacter
{
    public Action<Enemy> EnemyDieAction;

    [HideInInspector] public Text hpText;

    public EnemySpawn EnemySpawn;
    public long DropCoin;
    public Vector3 parentBrithPos;

    private long currentMaxEhp;
    protected SpriteRenderer sr;
    private CircleCollider2D CircleCollider2D;

    [HideInInspector] public float EnemyMoveSpeed = 1.5f;
    [HideInInspector] public BoolReactiveProperty IsStunRate = new BoolReactiveProperty(false);
    [HideInInspector] public BoolReactiveProperty IsCrit = new BoolReactiveProperty(false);

    private float EnemyInitScale = 0.35f;
    private int CoinEffectNum;
    private float AddHpEffectOffset;

    private long _ehp;

    public long Ehp
    {
        //实际怪物血量
        set
        {
            // All work is skipped when the value is unchanged. The text reference is looked up
            // lazily from the child path Canvas/HpText, and only while the object is active; on an
            // inactive instance the value is stored, and the text is updated only if the reference
            // was found earlier.
            if (_ehp != value)
            {
                _ehp = value;
                if (hpText == null && gameObject.activeInHierarchy)
                {
                    hpText = transform.Find("Canvas/HpText").GetComponent<Text>();
                }

                if (hpText != null)
                {
                    hpText.text = MyTool.GetShortForNumber(_ehp);
                }
            }
        }
        get { return _ehp; }
    }

    protected virtual void AwakeUpdate()
    {
        sr = GetComponent<SpriteRenderer>();
        CircleCollider2D = GetComponent<CircleCollider2D>();
        EnemyAI = GetComponent<EnemyAI>();

        // Half the collider radius is the vertical offset of the heal effect spawned in AddHP.
        AddHpEffectOffset = CircleCollider2D.radius / 2f;

        //碰撞产生的金币数量根据机器数量定逻辑
        ALLEVEX.Instance.IsTakingInTheMachine.Subscribe(IsTakingInTheMachine =>
        {
            // The coin effect count follows the machine state: 12 while it is on, otherwise 1 to
            // 3, because the integer Random.Range excludes 4. The value is chosen whenever the
            // state changes, not at each death.
            if (IsTakingInTheMachine)
            {
                CoinEffectNum = 12;
            }
            else
            {
                CoinEffectNum = UnityEngine.Random.Range(1, 4);
            }
        }).AddTo(this);

        // Skip(1) drops the value the property emits on subscription, so only later changes to
        // true load the stun explosion; the reset to false in Recycle loads nothing.
        IsStunRate.Skip(1).Subscribe(IsStunRate =>
        {
            if (IsStunRate)
            {
                ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectStunStunExplosion", transform.position,
                    Quaternion.identity);
            }
        }).AddTo(this);
    }

    private EnemyAI EnemyAI;
    private string propName;

    public void EnemyInit(long ehp, long dropCoin, EnemySpawn enemySpawn, int ChildCount, float EnemyMoveSpeed,
        Vector3 parentBrithPos)
    {
        // Clearing the delegate first matters for pooled reuse: without it, each reuse would add
        // the spawner handlers again and a single death would call them several times.
        EnemyDieAction = null;
        if (EnemyAI == null)
        {
            EnemyAI = GetComponent<EnemyAI>();
        }

        this.parentBrithPos = parentBrithPos;

        // The scale is 0.35 plus a value in [-0.05, 0.01], so it lands between 0.30 and 0.36.
        transform.localScale = Vector3.one * (EnemyInitScale + Random.Range(-0.05f, 0.01f));

        // Ehp is set through the property so the HP text refreshes, while currentMaxEhp keeps the
        // starting value that CreateChild later halves.
        Ehp = ehp;
        currentMaxEhp = ehp;
        DropCoin = dropCoin;
        MoveSpeed = EnemyMoveSpeed;
        EnemySpawn = enemySpawn;
        // The initial direction always points downward: x is in [-1, 1] and y in [-1, -0.2], never
        // level or upward.
        EnemyAI.Dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, -0.2f), 0f);

        EnemyDieAction += EnemySpawn.RemoveEnemy;
        EnemyDieAction += EnemySpawn.StationaryContainerRemoveEnemy;
        // The instance is added to both spawner collections here, and the two handlers hooked
        // above are called with it when it dies.
        EnemySpawn.Enemys.Add(this);
        EnemySpawn.StationaryContainer.Add(this);
    }

    public void BeInjured(long demage)
    {
        if (IsInvincible)
        {
            return;
        }

        // Damage is applied even if it takes Ehp below zero. The AI is switched to BeHit before
        // the death check, so a killing blow also sets that state.
        Ehp -= demage;
        EnemyAI.EnemyAiState = EnemyAIState.BeHit;
        if (Ehp <= 0)
        {
            Die();
        }
    }


    protected virtual void Recycle()
    {
        // The reactive flags are reset before the object goes back to the pool, so a reused
        // instance does not carry their previous values. The activeInHierarchy check skips
        // despawning an object that is already inactive.
        IsStunRate.Value = false;
        IsCrit.Value = false;
        if (gameObject.activeInHierarchy)
        {
            Lean.Pool.LeanPool.Despawn(gameObject);
        }
    }

    public void OnDisable()
    {
        // The death consequences live here rather than in Die, so they run on any deactivation
        // while the game is in the fight state, and on none in other states.
        if (MonoSingleton<GameLoop>.Instance.ReturnNowGameState() == GameState.GameFightState)
        {
            CreateChild();
            ///死亡动画播放的信息
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectConfettiBlastRainbow", transform.position,
                Quaternion.identity);
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectCoinSpawn", transform.position, Quaternion.identity)
                .ApplySelfTo(self => { self.GetComponent<FlyItemSpawnEffect>().SetNum(CoinEffectNum, 0.58f, true); });
            ALLEVEX.Instance.ShakeTheCamera();
            CreateProp();

            ALLEVEX.Instance.PlaySound("retro_sound_1_0");
            // The handlers are invoked after the effects and before IsGameWin, so the spawner has
            // been told of this death before the win check runs.
            if (EnemyDieAction != null)
            {
                EnemyDieAction(this);
            }

            EnemySpawn.IsGameWin();
        }
    }


    public virtual void Die()
    {
        Recycle();
    }

    void CreateProp()
    {
        if (MyTool.CanBirth(0.02f))
        {
            // Random.Range(0, 8) yields 0 to 7, and every value has a case, so propName is always
            // set before the load.
            switch (UnityEngine.Random.Range(0, 8))
            {
                case 0:
                    propName = "PropFilllnThePlayKing";
                    break;
                case 1:
                    propName = "PropGoldBullet";

                    break;
                case 2:
                    propName = "PropOpenFire";
                    break;
                case 3:
                    propName = "PropTakingInTheMachine";
                    break;
                case 4:
                    propName = "PropToReduceThePills";
                    break;
                case 5:
                    propName = "PropWeakenNitrogenToAccelerate";
                    break;
                case 6:
                    propName = "PropWeaponUpgrade";
                    break;
                case 7:
                    propName = "PropCallWingman";
                    break;
            }

            ALLEVEXFactorys.GetAssetFactory().LoadEffect(propName, transform.position, Quaternion.identity);
        }
    }

    protected virtual void CreateChild()
    {
        // Each child spawns 1.1 to 1.6 units above this enemy. It gets half of currentMaxEhp (1000
        // becomes 500), a fixed drop of 200, and the same spawner, speed and parent birth
        // position; EnemyInit registers each child with the spawner.
        for (int i = 0; i < Consts.EnemyChildCount; i++)
        {
            var go = ALLEVEXFactorys.GetAssetFactory().LoadEffect("EnemyAddSelfHP",
                transform.position + new Vector3(0f, Random.Range(1.1f, 1.6f), 0f), Quaternion.identity);
            go.GetComponent<Enemy>().EnemyInit((long) (currentMaxEhp * 0.5f), 200L,
                EnemySpawn, Consts.EnemyChildCount, MoveSpeed, parentBrithPos);
        }
    }

    public void AddHP(long value)
    {
        // Healing raises Ehp without changing currentMaxEhp, so Ehp can exceed the starting value
        // while children are still sized from the original maximum.
        Ehp += value;
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectHealOnce", transform.position + new Vector3(0f
            , AddHpEffectOffset, 0f), Quaternion.identity);
    }
}
