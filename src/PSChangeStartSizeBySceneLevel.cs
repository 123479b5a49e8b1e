/*
 * Sets the attached particle system's start size from the save manager's progress scale factor,
 * but only when SetSize is called.
 */
using QFramework;
using UnityEngine;
using valneza.com;

public class PSChangeStartSizeBySceneLevel : MonoBehaviour
{

    private ParticleSystem ps;

    private float OriginalValue;

    private void Awake()
    {
        ps = GetComponent<ParticleSystem>();
        OriginalValue = 0.1f;

    }

    /// <summary>
    ///设置一下粒子的大小
    /// </summary>

    public void SetSize()
    {
        ps.startSize = MySaveManager.Instance.GetFloatScaleFactorOfGameProgress(1f);
    }
}
