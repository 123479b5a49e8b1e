/*
 * Rotating-blade assistant weapon that rises and falls on a repeating tween and fires
 * BulletRotating shots backwards along its facing only while it is raised. Animation opens the
 * _CanFire window, the base fire loop checks it every 0.1 seconds, and LateUpdateItem drives
 * AutoRotate2 each frame.
 */
using UnityEngine;
using QFramework;
using valneza.com;
using DG.Tweening;

/// <summary>
/// 旋转刀
/// </summary>
public class AssistantRotatingWeapon : IWeapon
{
    [HideInInspector]public float backCD = 2.4f;
    private AutoRotate2 autoRotate2;
    private float OffsetY = 4.6f;
    private bool _CanFire;

    public void Awake()
    {
        WeaponID = 0;
        autoRotate2 = this.GetComponent<AutoRotate2>();
        Init(0.1f);
        // With backCD 2.4 the first cycle starts at 2.4 s and then repeats every 4.8 s. The rise
        // and the fall take 1.2 s each, so firing is allowed for 2.4 s out of every 4.8 s.
        InvokeRepeating("Animation", backCD, backCD*2);
    }

    void Animation()
    {
        _CanFire = true;
        transform.DOLocalMoveY(transform.localPosition.y + OffsetY, backCD/2).OnComplete(()=>{
            // The return move reads localPosition after the rise, so it ends at the starting
            // height.
            transform.DOLocalMoveY(transform.localPosition.y - OffsetY, backCD/2).OnComplete(()=>{
                _CanFire = false;
            });
        });
    }

    public override void WeaponFire()
    {
        if(_CanFire)
        {
            // Turns the bullet 180 degrees about z to match the -transform.up direction below.
            Vector3 angle = transform.rotation.eulerAngles - new Vector3(0, 0, 180);
            bulletDir = -transform.up;
            ALLEVEXFactorys.GetAssetFactory().LoadEffect("BulletRotating", transform.position+SpwanOffset, Quaternion.Euler(angle))
                .ApplySelfTo(self =>
                {
                    self.GetComponent<IBullet>().Init(bulletDir, flySpeed, transform.position + SpwanOffset,AssistantDemage);
                });
        }
    }

    public override void LateUpdateItem()
    {
        base.LateUpdateItem();
        autoRotate2.updatesAnimation();
    }


}
