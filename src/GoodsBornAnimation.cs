/*
 * Plays a short hop. The object tweens up by offsetY from a given start point in half of
 * duringTime, then back down in the other half.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 物品诞生的动画
/// </summary>
public class GoodsBornAnimation : MonoBehaviour {

    //目标的位置
    private Vector3 targetPos;
    public Vector3 TargetPos
    {
        get
        {
            //增加Offset向上传输
            return new Vector3(InitialPos.x, InitialPos.y + offsetY, InitialPos.z);
        }
        set
        {
            targetPos = value;
        }
    }
    //初始化的位置
    private Vector3 InitialPos;
    //移动的offset值,若使用这个属性初始化返回 Vector3(InitialPos.x, InitialPos.y + offsetY, InitialPos.z)
    public float offsetY = .35f;


    //播放出生动画
    public void PlayBornAnimation(float duringTime,Vector3 initialPos)
    {
        // InitialPos must be set before the TargetPos getter runs, because the getter builds its
        // value from it.
        InitialPos = initialPos;
        // With duringTime 1 and a start of (0,0,0), the object rises to (0,0.35,0) in 0.5 s and
        // then returns in 0.5 s.
        transform.DOMove(TargetPos, duringTime / 2).OnComplete(() =>
        {
            transform.DOMove(InitialPos, duringTime / 2);
        });
    }

}
