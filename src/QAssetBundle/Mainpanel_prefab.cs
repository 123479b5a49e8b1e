/*
 * Constants name the mainpanel_prefab bundle and the one asset it holds.
 */
namespace QAssetBundle
{
    public class Mainpanel_prefab
    {
        public const string BundleName = "mainpanel_prefab";
        public const string MAINPANEL = "mainpanel";
    }
}
