using Lean.Pool;
using UnityEngine;

/// <summary>
/// Asset factory reading Resources directly: game objects come from the prefab of that name
/// through Lean Pool (so they go back with LeanPool.Despawn and are reused), sounds and sprites
/// by Resources.Load.
/// </summary>
public class ResourceAssetProxyFactory : IAssetFactory
{
    public override GameObject LoadSoldier(string AssetName)
    {
        return LeanPool.Spawn(Resources.Load<GameObject>(AssetName));
    }

    public override GameObject LoadEnemy(string AssetName)
    {
        return LeanPool.Spawn(Resources.Load<GameObject>(AssetName));
    }

    public override GameObject LoadWeapon(string AssetName)
    {
        return LeanPool.Spawn(Resources.Load<GameObject>(AssetName));
    }

    public override GameObject LoadEffect(string AssetName)
    {
        return LeanPool.Spawn(Resources.Load<GameObject>(AssetName));
    }

    public override GameObject LoadEffect(string AssetName, Vector3 position, Quaternion rotation)
    {
        return LeanPool.Spawn(Resources.Load<GameObject>(AssetName), position, rotation);
    }

    public override AudioClip LoadAudioClip(string ClipName)
    {
        return Resources.Load<AudioClip>(ClipName);
    }

    public override Sprite LoadSprite(string SpriteName)
    {
        return Resources.Load<Sprite>(SpriteName);
    }
}
