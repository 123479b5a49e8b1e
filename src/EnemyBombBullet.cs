/*
 * Enemy that, on death, spawns four BulletEnemyBomb effects at its position, one for each
 * Direction value from 0 to 3.
 */
using QFramework;
using UnityEngine;
using valneza.com;
//敌人爆炸并生成子弹
public class EnemyBombBullet : Enemy
{
    public EnemyBombBullet()
    {
    }
    
    void Awake()
    {
        AwakeUpdate();
    }
    
    public override void Die()
    {
        base.Die();
        
        // dirIndex values 0 through 3, cast to Direction, give each bullet its own heading.
        int dirIndex = 0;
        while (dirIndex<4)
        {
            BulletEnemyBomb item = ALLEVEXFactorys.GetAssetFactory()
                .LoadEffect("BulletEnemyBomb", transform.position, Quaternion.identity)
                .GetComponent<BulletEnemyBomb>();
            
            item.CurrentDir = (Direction)dirIndex;
            dirIndex++;
        }
    }
}
