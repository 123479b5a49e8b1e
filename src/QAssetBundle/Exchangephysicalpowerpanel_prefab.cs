/*
 * Gives, as compile-time string constants, the exchangephysicalpowerpanel_prefab bundle name and
 * its single asset name.
 */
namespace QAssetBundle
{
    public class Exchangephysicalpowerpanel_prefab
    {
        public const string BundleName = "exchangephysicalpowerpanel_prefab";
        public const string EXCHANGEPHYSICALPOWERPANEL = "exchangephysicalpowerpanel";
    }
}
