/*
 * The player's main bullet, which moves along its own up axis in two phases. For
 * isStraightMoveTimerCD seconds after being enabled, it moves at Dir's length divided by that
 * time. After that, isStraightMove flips, the rotation resets to identity and it moves at
 * FlySpeed. RecycleObject resets the flag before despawning.
 */
using DG.Tweening;
using QFramework;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class MainBullet : IBullet
{
    public Sprite OpenFireSprite;
    public Sprite NormalSprite;
    public BoolReactiveProperty isStraightMove = new BoolReactiveProperty(false);
    [HideInInspector]
    public float isStraightMoveTimerCD = 1f;
    public  float AddSpeedSateSpeed
    {
        get
        {
            // With a Dir of length 2 and the default 1 s, the first phase moves at 2 units per
            // second.
            return Dir.magnitude/ isStraightMoveTimerCD;
        }
    }
    private void Awake()
    {
        isStraightMove.Subscribe(isStraightMove =>
        {
            if (isStraightMove)
            {
                transform.localRotation = Quaternion.identity;
            }
        }).AddTo(this);
    }
    private void OnEnable()
    {
        this.Delay(isStraightMoveTimerCD, () =>
        {
              isStraightMove.Value = true;
        });
    }
    protected override void HitEffect()
    {
        ALLEVEX.Instance.PlaySound("Hit_00");
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("EffectRoundHitBlue", transform.position + new Vector3(0, Random.Range(-0.1f, 0.5f), 0), Quaternion.identity);
    }

    protected override void FlyAnimation()
    {
 
    }
    protected override void UpdateItem()
    {
        if (isStraightMove.Value.Equals(true))
        {
            transform.Translate(transform.up * Time.deltaTime * FlySpeed, Space.World);
        }
        else
        {
            transform.Translate(transform.up * Time.deltaTime * AddSpeedSateSpeed, Space.World);
        }
    }

    public override void RecycleObject()
    {
        // Resetting the flag here makes the next spawn start in the first phase.
        isStraightMove.Value = false;
        Lean.Pool.LeanPool.Despawn(gameObject);
    }






}
