/*
 * Compile-time constants name the uitestunirx_prefab bundle and its one asset.
 */
namespace QAssetBundle
{
    public class Uitestunirx_prefab
    {
        public const string BundleName = "uitestunirx_prefab";
        public const string UITESTUNIRX = "uitestunirx";
    }
}
