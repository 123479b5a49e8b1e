/*
 * Lazily creates one shared asset factory and hands it out to callers; with m_bLoadFromResource
 * set, the first call builds a ResourceAssetProxyFactory and later calls return that same
 * instance.
 */
using UnityEngine;

public static class ALLEVEXFactorys
{
    //工厂类实例
    private static IAssetFactory m_AssetFactory;

    /// <summary>
    /// 获取资源工厂
    /// </summary>
    /// <returns></returns>
    public static IAssetFactory GetAssetFactory()
    {
        if (m_AssetFactory == null)
        {
            //使用直接读取resource快速加载方式
            if (m_bLoadFromResource) m_AssetFactory = new ResourceAssetProxyFactory();
        }

        return m_AssetFactory;
    }

    //是否使用静态资源管理器加载资源
    private static bool UseProxy = true;

    //是否直接使用resource加载资源
    private static bool m_bLoadFromResource = true;
}
