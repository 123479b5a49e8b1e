/*
 * Names the comlogopanel_prefab bundle and the single asset constant it holds.
 */
namespace QAssetBundle
{
    public class Comlogopanel_prefab
    {
        public const string BundleName = "comlogopanel_prefab";
        public const string COMLOGOPANEL = "comlogopanel";
    }
}
