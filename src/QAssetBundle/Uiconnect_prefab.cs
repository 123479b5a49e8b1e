/*
 * Constants give the uiconnect_prefab bundle name and the asset it holds.
 */
namespace QAssetBundle
{
    public class Uiconnect_prefab
    {
        public const string BundleName = "uiconnect_prefab";
        public const string UICONNECT = "uiconnect";
    }
}
