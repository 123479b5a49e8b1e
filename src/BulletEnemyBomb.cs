/*
 * A pooled enemy projectile that moves in one of four directions at one unit per MoveOneUnitTime
 * seconds, and despawns when it touches the player or a recycle wall. Update moves it according to
 * CurrentDir, which the spawner sets. The trigger subscription made in Awake lasts for the
 * object's lifetime, so it keeps working when the object is reused from the pool.
 */
using UnityEngine;
using UniRx;
using valneza.com;
using UniRx.Triggers;

public class BulletEnemyBomb : MonoBehaviour
{
    Direction currentDir;
    float moveOneUnitTime = 0.88f;
    public float MoveOneUnitTime
    {
        get { return moveOneUnitTime; }
        set { moveOneUnitTime = value; }
    }
    public Direction CurrentDir
    {
        get { return currentDir; }
        set { currentDir = value; }
    }
    private void Awake()
    {
        this.OnTriggerEnter2DAsObservable().Subscribe(a =>
        {
            if (a.CompareTag("MyPlayer"))
            {
                Enemy enemy = a.GetComponent<Enemy>();
                if (enemy != null)
                {
                    // Damage is dealt only if the player-tagged collider also has an Enemy
                    // component; the bomb is recycled in either case.
                    enemy.BeInjured(1);
                }
                RecycleObject();
            }
            else if (a.CompareTag("RecycleObjectWall"))
            {
                RecycleObject();
            }
        }).AddTo(this);

    }

    private void Update()
    {
        switch (CurrentDir)
        {
            case Direction.Right:
                // With the default 0.88 s per unit, the speed is about 1.14 units per second.
                transform.Translate(Vector2.right * Time.deltaTime * 1 / MoveOneUnitTime, Space.World);
                break;
            case Direction.Left:
                transform.Translate(Vector2.left * Time.deltaTime * 1 / MoveOneUnitTime, Space.World);
                break;
            case Direction.Up:
                transform.Translate(Vector2.up * Time.deltaTime * 1 / MoveOneUnitTime, Space.World);
                break;
            case Direction.Down:
                transform.Translate(Vector2.down * Time.deltaTime * 1 / MoveOneUnitTime, Space.World);
                break;
            // Any other Direction value leaves the bomb stationary.
            default:
                break;
        }
    }

    void RecycleObject()
    {
        Lean.Pool.LeanPool.Despawn(gameObject);
    }


}
