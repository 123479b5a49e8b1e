/*
 * String constants name the exchangecoinpanel_prefab bundle and the asset inside it.
 */
namespace QAssetBundle
{
    public class Exchangecoinpanel_prefab
    {
        public const string BundleName = "exchangecoinpanel_prefab";
        public const string EXCHANGECOINPANEL = "exchangecoinpanel";
    }
}
