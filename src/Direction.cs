/// <summary>
/// The four ways a 2D object can move or face; EnemyBombBullet casts 0 to 3 to spread one bullet
/// each way.
/// </summary>
public enum Direction
{
    Left,
    Right,
    Up,
    Down
}
