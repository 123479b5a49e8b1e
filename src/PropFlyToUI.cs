/*
 * Tweens this object to the world point under a given screen position, then runs a callback when
 * it arrives.
 */
using DG.Tweening;
using UnityEngine;

public class PropFlyToUI : MonoBehaviour
{  
    private Vector3 target;//终点坐标
    private bool is2DMode;

    /// <summary>
    /// 开始飞行
    /// </summary>
    /// <param name="screenCoordinatesX">屏幕坐标X，终点</param>
    /// <param name="screenCoordinatesY">屏幕坐标Y，终点</param>
    /// <param name="ArrivedCallback">道具到达UI界面上终点对应的坐标的UI回调</param>
    /// <param name="flyTime">道具飞行时间</param>
    /// <param name="is2DMode">是否是2D模式在飞行道具，默认为true</param>
    public void StartFly(float screenCoordinatesX, float screenCoordinatesY, System.Action ArrivedCallback, float flyTime = 1,bool is2DMode = true)
    {  
        // A screen point with z 0 lies at zero distance from the main camera, so its z is the
        // camera's; 2D mode resets z to 0 to keep the target on the plane.
        target = Camera.main.ScreenToWorldPoint(new Vector3(screenCoordinatesX, screenCoordinatesY));//声明终点坐标 
        
        if (is2DMode){
             target.z = 0;
        }
        // InCubic starts slowly and speeds up toward the target; the callback is null-checked, so
        // a flight may be started without one.
        transform.DOMove(target, flyTime).SetEase(Ease.InCubic).OnComplete(() =>
        {
            ArrivedCallback?.Invoke();
        });
    }
}
