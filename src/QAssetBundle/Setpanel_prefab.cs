/*
 * Compile-time strings name the setpanel_prefab bundle and its one asset.
 */
namespace QAssetBundle
{
    public class Setpanel_prefab
    {
        public const string BundleName = "setpanel_prefab";
        public const string SETPANEL = "setpanel";
    }
}
