/*
 * A push ball that eases toward a point 11 units along its direction and damages every enemy it
 * touches without stopping. It despawns 1.8 s after being enabled, or when it reaches a recycle
 * wall. Awake sets the sprite choices and calls Init with zero vectors, and BulletFly is empty
 * here, so the ball only moves when StartMove is called after Init has set Dir, InitPos and speed.
 */
using UnityEngine;
using RangeObj;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using QFramework;
public class BulletPushBall : IBullet
{
    RandomSprite randomSprite;
    private void Awake()
    {
        ease = Ease.OutExpo;
        randomSprite = GetComponent<RandomSprite>();
        randomSprite.sprites = ALLEVEX.Instance.PushBalls;
        Init(Vector3.zero, 3.2f, Vector3.zero);
    }
    private void OnEnable()
    {
        // The delay is scheduled on each enable, so every reuse from the pool gets its own 1.8 s
        // lifetime.
        if (gameObject.activeInHierarchy)
        { 
          this.Delay(1.8f, () =>
          {
              RecycleObject();
          });
        }

    }

    protected override void HitEffect()
    {
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectPushBallFrostExplosionBlue", transform.position, Quaternion.identity);

    }

    protected override void UpdateItem()
    {

    }

    protected override void TriggerSet()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.gameObject.CompareTag("Enemy"))
            {
                Enemy enemy = a.gameObject.GetComponent<Enemy>();
                HitEffect();
                if (enemy != null)
                {
                    enemy.BeInjured(demage.Value);
                }
            }
            else if (a.gameObject.CompareTag("RecycleObjectWall"))
            {
                RecycleObject();
            }
        }).AddTo(this);
    }

    protected override void BulletFly()
    {

    }
    public override void RecycleObject()
    {
        base.RecycleObject();
        Lean.Pool.LeanPool.Despawn(gameObject);
    }

    public  void StartMove()
    {
        // FlySpeed is used as the tween duration here, not as a velocity.
        tween = transform.DOMove(InitPos + Dir.normalized * 11, FlySpeed).SetEase(ease);
    }

}
