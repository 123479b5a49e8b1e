/*
 * Hides this object whenever it is enabled while the saved profile marks the player as VIP, and
 * otherwise keeps it active.
 */
using QFramework;
using UnityEngine;
using valneza.com;

public class IsShowGameObjectWithVIP : MonoBehaviour
{

    /// <summary>
    /// 根据是否是VIP，显示或者隐藏该界面
    /// </summary>
    private void OnEnable() {
        if (MySaveManager.Instance.SaveMapping.IsVip){
            gameObject.SetActive(false);
        } else {
            gameObject.SetActive(true);
        }
    }
}
