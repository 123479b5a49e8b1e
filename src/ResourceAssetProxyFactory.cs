using System.Collections.Generic;
using Lean.Pool;
using UnityEngine;

/// <summary>
/// Asset factory reading Resources directly: game objects come from the prefab of that name
/// through Lean Pool (so they go back with LeanPool.Despawn and are reused), sounds and sprites
/// by Resources.Load. Prefabs are loaded once and kept.
/// </summary>
public class ResourceAssetProxyFactory : IAssetFactory
{
    //已加载的预制体
    private Dictionary<string, GameObject> m_Prefabs = new Dictionary<string, GameObject>();

    public override GameObject LoadSoldier(string AssetName)
    {
        return LeanPool.Spawn(GetPrefab(AssetName));
    }

    public override GameObject LoadEnemy(string AssetName)
    {
        return LeanPool.Spawn(GetPrefab(AssetName));
    }

    public override GameObject LoadWeapon(string AssetName)
    {
        return LeanPool.Spawn(GetPrefab(AssetName));
    }

    public override GameObject LoadEffect(string AssetName)
    {
        return LeanPool.Spawn(GetPrefab(AssetName));
    }

    public override GameObject LoadEffect(string AssetName, Vector3 position, Quaternion rotation)
    {
        return LeanPool.Spawn(GetPrefab(AssetName), position, rotation);
    }

    public override AudioClip LoadAudioClip(string ClipName)
    {
        return Resources.Load<AudioClip>(ClipName);
    }

    public override Sprite LoadSprite(string SpriteName)
    {
        return Resources.Load<Sprite>(SpriteName);
    }

    private GameObject GetPrefab(string AssetName)
    {
        GameObject prefab;
        if (!m_Prefabs.TryGetValue(AssetName, out prefab) || prefab == null)
        {
            prefab = Resources.Load<GameObject>(AssetName);
            m_Prefabs[AssetName] = prefab;
        }
        return prefab;
    }
}
