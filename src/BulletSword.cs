/*
 * A sword that sweeps a fixed loop of local points in either direction and strikes the enemies it
 * passes without being consumed. Animation runs the path tween over FlySpeed seconds and then
 * calls completeAction, which decides what happens next. RecycleObject is empty, so the base tween
 * stop and pool despawn are not used. HitEffect shows sparks at once, then a delayed hit effect
 * and sound at the contact point.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System.Linq;

public class BulletSword : IBullet
{
    public  bool isAnticlockwise;
    [HideInInspector]
    public System.Action completeAction;

    private Vector3[] path;
    private AutoRotate2 autoRotate2;
    private SpriteRenderer sr;
    Vector3[] currentPath;
    Vector3 EffectSwordHitYellowPos;
    float BeInjuredDelay = 0.125f;

    private void Awake()
    {
       sr = GetComponent<SpriteRenderer>();
       autoRotate2 = GetComponent<AutoRotate2>();
       // The loop starts and ends at the local origin and peaks 17.5 units up; reversing it
       // changes which side is reached first.
       path = new Vector3[] { new Vector3(0, 0, 0), new Vector3(5.5f, 4f, 0), new Vector3(0, 17.5f, 0), new Vector3(-5.5f, 4, 0), new Vector3(0, 0, 0) };
       autoRotate2.IsAuto = true;
        ease = Ease.InOutQuint;
    }
    
    protected override void HitEffect()
    {
        EffectSwordHitYellowPos = transform.position;
        // Copied to a local so the delayed callback uses this hit's position even if a later hit
        // overwrites the field first.
        Vector3 hitPos = EffectSwordHitYellowPos;
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectSwordSpinYellowOnlySparks", transform.position,Quaternion.Euler(new Vector3(Random.Range(0,360), 90,90)));

        this.Delay(BeInjuredDelay, () =>
        {
            ALLEVEX.Instance.PlaySound("Socapex - Swordsmall");
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectSwordHitYellow", hitPos, Quaternion.identity);
        });

    }
    protected override void UpdateItem()
    {

    }
    protected override void BulletFly()
    {

    }

    protected override void TriggerSet()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                Enemy enemy = a.GetComponent<Enemy>();
                HitEffect();
                // Damage is skipped for enemies that are already deactivated.
                if (enemy != null&&enemy.gameObject.activeInHierarchy)
                {
                    enemy.BeInjured(demage.Value);
                }
            }
        }).AddTo(this);

    }

    public void Animation()
    {
        currentPath = isAnticlockwise? path : path.Reverse().ToArray();
        // Uses 10 points of path resolution, and the InOutQuint ease slows the start and end of
        // the sweep.
        transform.DOLocalPath(currentPath, FlySpeed,PathType.Linear,PathMode.Full3D, 10).SetEase(ease).OnComplete(() =>
         {
             if (completeAction != null)
             {
                 completeAction();
             }
         });
    }

    public  void SetSprite(Sprite sr)
    {
        this.sr.sprite = sr;
    }

    public  override  void  RecycleObject()
    {
       
    }


}
