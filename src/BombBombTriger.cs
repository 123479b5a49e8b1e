/*
 * Relays 2D trigger events from a child collider to the EnemyBombBomb on its parent. When an
 * object tagged MyPlayer enters, it passes that object's Enemy component and calls Boom. When one
 * leaves, it calls RemoveMyPlayer.
 */
using UnityEngine;
using QFramework;
using System;
using UniRx;
using UniRx.Triggers;

public class BombBombTriger : MonoBehaviour
{
    private EnemyBombBomb EnemyBombBomb;

    private void Awake()
    {
        // The parent must carry EnemyBombBomb, because it is looked up only once, here.
        this.EnemyBombBomb = this.transform.parent.GetComponent<EnemyBombBomb>();
        this.OnTriggerEnter2DAsObservable()
        .Subscribe(a =>
        {
            if (a.CompareTag("MyPlayer") == true)
            {
                this.EnemyBombBomb.SetMyPlayer(a.GetComponent<Enemy>());
                this.EnemyBombBomb.Boom();
            }
        }).AddTo(this);
        this.OnTriggerExit2DAsObservable()
         .Subscribe(a =>
         {
             if (a.CompareTag("MyPlayer") == true)
             {
                 this.EnemyBombBomb.RemoveMyPlayer();
             }
         }).AddTo(this);
    }
}
