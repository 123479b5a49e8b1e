/*
 * Enemy AI states (none, moving, hit) and enemy kinds numbered 1 to 6, with Null = 0.
 */
using QFramework;
using UnityEngine;
using DG.Tweening;
using valneza.com;
using UniRx;

public enum EnemyAIState
{
    Null,
    Move,
    BeHit
}


public enum EnemyType
{
    Null = 0,
    EnemyGeneral = 1,
    EnemyFade = 2,
    EnemyInvincible = 3,
    EnemyBigAndSamll = 4,
    EnemyBombBomb = 5,
    EnemyBombBullet  = 6,
}
