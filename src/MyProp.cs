/*
 * A pooled pickup that drifts in a random direction when enabled, starts fading after SelfSaveTime
 * seconds, and returns to the pool when the fade ends. Executed, when called, despawns it and then
 * turns on the matching buff flag on ALLEVEX and restarts that buff's PropTimer countdown.
 * PropTimer clears the flag again once Consts.buffSaveTime has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Pool;
using UniRx;
using QFramework;
using valneza.com;
public class MyProp : MonoBehaviour
{

    public MyPropBaseEnum currentPropBaseEnum;
    Rigidbody2D rigidbody2D;
    GraduallyStealth graduallyStealth;
    public float SelfSaveTime = 10;
    float MoveForce = 0.0095f;
    private void Awake()
    {
        graduallyStealth = GetComponent<GraduallyStealth>();
        rigidbody2D = GetComponent<Rigidbody2D>();
        // The fade's end callback is Recycle, so a prop that is never taken despawns itself.
        graduallyStealth.Init(null, Recycle);
    }

    protected void OnEnable()
    {
        // Applied once per enable; normalizing the random vector gives a push of fixed size in a
        // random direction.
        rigidbody2D.AddForce(MyTool.GetRandomVector2().normalized * MoveForce);
        this.Delay(SelfSaveTime, () =>
        {
            ReadyToDisappear();
        });
    }

    protected void ExcecutedAfter()
    {
        ALLEVEX.Instance.PlaySound("siclone_bonus");
        switch (currentPropBaseEnum)
        {
            case MyPropBaseEnum.Null:
                break;
            case MyPropBaseEnum.BestBeatBack:
                // Setting false and then true makes the reactive property emit true again even
                // when the buff is already on, because UniRx ReactiveProperty only emits on
                // change. Subscribers therefore rerun on a repeat pickup. Every case below follows
                // the same pattern.
                ALLEVEX.Instance.IsBeatBackMode.Value = false;
                ALLEVEX.Instance.IsBeatBackMode.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.WeakenThePlanet:

                ALLEVEX.Instance.IsWeakenThePlanet.Value = false;
                ALLEVEX.Instance.IsWeakenThePlanet.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);

                break;
            case MyPropBaseEnum.TakingInTheMachine:
                ALLEVEX.Instance.IsTakingInTheMachine.Value = false;
                ALLEVEX.Instance.IsTakingInTheMachine.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.ToReduceThePills:

                ALLEVEX.Instance.IsToReduceThePills.Value = false;
                ALLEVEX.Instance.IsToReduceThePills.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.OpenFire:

                ALLEVEX.Instance.IsOpenFire.Value = false;
                ALLEVEX.Instance.IsOpenFire.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.CallWingman:

                ALLEVEX.Instance.IsCallWingman.Value = false;
                ALLEVEX.Instance.IsCallWingman.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.FilllnThePlayKing:
                ALLEVEX.Instance.IsFilllnThePlayKing.Value = false;
                ALLEVEX.Instance.IsFilllnThePlayKing.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            // This prop drives IsStunAndCrit, which PropTimer counts down with
            // IsNitrogenToAccelerateTimer.
            case MyPropBaseEnum.NitrogenToAccelerate:
                ALLEVEX.Instance.IsStunAndCrit.Value = false;
                ALLEVEX.Instance.IsStunAndCrit.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.GoldBullet:
                ALLEVEX.Instance.IsGoldBullet.Value = false;
                ALLEVEX.Instance.IsGoldBullet.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
            case MyPropBaseEnum.WeaponUpgrades:
                ALLEVEX.Instance.IsWeaponUpgrades.Value = false;
                ALLEVEX.Instance.IsWeaponUpgrades.Value = true;
                PropTimer.Instance.ResetTimer(currentPropBaseEnum);
                break;
        }
    }
    public void Executed()
    {
        // The despawn happens before the buff is applied; ExcecutedAfter only touches singletons,
        // so it still runs on the despawned object.
        Recycle();
        ExcecutedAfter();
    }


    public void Recycle()
    {
        LeanPool.Despawn(gameObject);
    }
    void ReadyToDisappear()
    {
        graduallyStealth.StartGraduallyStealth();
    }

}
