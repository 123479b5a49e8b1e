/*
 * Plain enemy whose base setup in AwakeUpdate runs in Start, not Awake.
 */
using UnityEngine;
using valneza.com;

public class EnemyGeneral : Enemy
{
    public EnemyGeneral()
    {
    }
    
    void Start()
    {
        AwakeUpdate();
    }
    
}
