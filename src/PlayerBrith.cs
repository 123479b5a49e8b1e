using UnityEngine;
using Object = UnityEngine.Object;

public class PlayerBrith : MonoBehaviour
{
    public GameObject MyPlayerPrefab;
    private void Awake()
    {
        CreatePlayer();
    }
    /// <summary>
    /// 进来固定创建一个玩家
    /// </summary>
    void CreatePlayer()
    {
        // Always spawns exactly one player at ALLEVEX.playerPos, which is (0, -3, 0).
        Object.Instantiate(MyPlayerPrefab, ALLEVEX.playerPos, Quaternion.identity);
    }
}
