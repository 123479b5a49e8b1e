/*
 * Holds the uimsg_prefab bundle name and its single asset name as strings.
 */
namespace QAssetBundle
{
    public class Uimsg_prefab
    {
        public const string BundleName = "uimsg_prefab";
        public const string UIMSG = "uimsg";
    }
}
