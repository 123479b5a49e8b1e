/*
 * Hammer that reacts when a PushBall-tagged trigger enters: it starts that BulletPushBall moving
 * and swings its RealHammer child to identity rotation over 0.1 seconds and back.
 */
using UnityEngine;
using DG.Tweening;
using QFramework;
using valneza.com;
using UniRx;
using UniRx.Triggers;

public class PushingBallWeaponHammer : MonoBehaviour
{
    private Transform RealHammer;
    private float RealHammerAnimationCostTime = 0.1f;
    private Tween tween;

    void Awake()
    {
        RealHammer = transform.Find("RealHammer");
        this.OnTriggerEnter2DAsObservable().Subscribe(a => {
            if (a.CompareTag("PushBall"))
            {
                BulletPushBall bullet = a.gameObject.GetComponent<BulletPushBall>();
                bullet.StartMove();
                RealHammerAnimation();
            }
        }).AddTo(this);

        // Builds the tween only once; each hit replays it forward and then backward.
        tween = MyTool.GetNoKillNoRunTween(RealHammer.DOLocalRotateQuaternion(Quaternion.identity, RealHammerAnimationCostTime));
        RealHammerAnimation();
    }

    public void RealHammerAnimation()
    {
        tween.PlayForward();
        // OnComplete replaces any earlier callback, so repeated hits do not stack handlers.
        tween.OnComplete(()=>{
            tween.PlayBackwards();
        });
    }
}
