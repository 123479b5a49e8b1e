/*
 * Each time the object is enabled, it schedules its own return to the Lean pool after SaveTime
 * seconds.
 */
using UnityEngine;



/// <summary>
/// 特效回收脚本
/// </summary>
public class EffectObjectAutoRecycle : MonoBehaviour {


    //特效保存时间
    public float SaveTime = 1;

    private void OnEnable()
    {
        Invoke("RecycleObject", SaveTime);
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    private void RecycleObject()
    {
        Lean.Pool.LeanPool.Despawn(gameObject);
    }



}
