/*
 * A child trigger that chooses the homing target for the FllowUp on its parent. The first enemy to
 * enter becomes the target, and later entries are ignored until that enemy leaves, since only its
 * exit clears the target.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
public class BulletTailTargetTrigger : MonoBehaviour
{
    FllowUp fllowUp;
    private void Awake()
    {
        fllowUp = GetComponentInParent<FllowUp>();
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {

                if (fllowUp.target == null)
                {
                    fllowUp.target = a.gameObject;
                }

            }
        }).AddTo(this);
        this.OnTriggerExit2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                // Only the followed enemy leaving the trigger clears the target.
                if (fllowUp.target == a.gameObject)
                {
                    fllowUp.target = null;
                }
            }
        }).AddTo(this);
    }
}
