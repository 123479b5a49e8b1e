/*
 * Compile-time constants give the dayearningspanel_prefab bundle name and its asset name.
 */
namespace QAssetBundle
{
    public class Dayearningspanel_prefab
    {
        public const string BundleName = "dayearningspanel_prefab";
        public const string DAYEARNINGSPANEL = "dayearningspanel";
    }
}
