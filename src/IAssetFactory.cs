/*
 * Abstract contract for loading game objects by prefab name, plus audio clips and sprites;
 * ALLEVEXFactorys hands out the ResourceAssetProxyFactory implementation.
 */
using UnityEngine;

/// <summary>
/// 工厂的抽象基类
/// </summary>
public abstract class IAssetFactory
{
    /// <summary>
    /// 资源工厂中的方法
    /// </summary>
    ///AssetName预制体的名字
    public abstract GameObject LoadSoldier(string AssetName);

    public abstract GameObject LoadEnemy(string AssetName);
    public abstract GameObject LoadWeapon(string AssetName);
    public abstract GameObject LoadEffect(string AssetName);
    
    /// <summary>
    /// This overload places the loaded effect at the given position and rotation, as the enemy and
    /// upgrade scripts use it.
    /// </summary>
    public abstract GameObject LoadEffect(string AssetName, Vector3 position, Quaternion rotation);

    //加载声音方法
    public abstract AudioClip LoadAudioClip(string ClipName);

    //加载图片方法
    public abstract Sprite LoadSprite(string SpriteName);
}
