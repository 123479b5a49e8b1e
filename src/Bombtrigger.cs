/*
 * Forwards 2D trigger contacts with colliders tagged Enemy to the BulletBomb on the parent object.
 * Enemies are added on enter and removed on exit, so the bomb tracks who is inside this trigger.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class Bombtrigger : MonoBehaviour
{
    BulletBomb BulletBomb;
    public Bombtrigger()
    {
    }
    private void Awake()
    {
        // The parent must carry a BulletBomb; it is looked up once, in Awake.
        BulletBomb = transform.parent.GetComponent<BulletBomb>();
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                BulletBomb.AddEnemy(a.GetComponent<Enemy>());
            }
        }).AddTo(this);
        this.OnTriggerExit2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("Enemy"))
            {
                BulletBomb.RemoveEnemy(a.GetComponent<Enemy>());
            }
        }).AddTo(this);
    }
}
