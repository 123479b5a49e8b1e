/*
 * Bomb enemy that can be linked to one other enemy. When it dies, the linked enemy takes one point
 * of damage and a yellow explosion effect spawns at the bomb's position.
 */
using QFramework;
using UnityEngine;

public class EnemyBombBomb : Enemy
{
    private Enemy myPlayer;
    
    private float DelayTime = 1f;
    
    public EnemyBombBomb()
    {
    }
    
    void Awake()
    {
        AwakeUpdate();
    }

    /// <summary>
    /// Clearing the link on recycle means a reused bomb damages no one until SetMyPlayer is called
    /// again.
    /// </summary>
    protected override void Recycle()
    {
        base.Recycle();
        
        RemoveMyPlayer();
    }
    
    public void Boom()
    {
        // Die runs DelayTime, one second, after Boom is called.
        this.Delay(DelayTime, (() =>
        {
            Die();
        }));
    }

    /// <summary>
    /// Only the first link is kept; later calls are ignored until RemoveMyPlayer clears it.
    /// </summary>
    public void SetMyPlayer(Enemy character)
    {
        if (myPlayer == null)
        {
            myPlayer = character;
        }
    }

    public void RemoveMyPlayer()
    {
        if (myPlayer != null)
        {
            myPlayer = null;
        }
    }

    public override void Die()
    {
        if (myPlayer != null)
        {
            myPlayer.BeInjured(1);
        }

        base.Die();

        // The explosion effect is turned 30 degrees about the z axis.
        Quaternion effectRot = Quaternion.Euler(new Vector3(0f, 0f, 30));
        //爆炸时生成白光
        BulletEnemyBomb whiteEffect = ALLEVEXFactorys
            .GetAssetFactory()
            .LoadEffect("EffectBombBombMagicSoftExplosionYellow",
                transform.position, effectRot)
            .GetComponent<BulletEnemyBomb>();
    }
}
