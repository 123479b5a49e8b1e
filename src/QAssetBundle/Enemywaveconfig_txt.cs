/*
 * Holds the enemywaveconfig_txt bundle name and its one asset name as constants.
 */
namespace QAssetBundle
{
    public class Enemywaveconfig_txt
    {
        public const string BundleName = "enemywaveconfig_txt";
        public const string ENEMYWAVECONFIG = "enemywaveconfig";
    }
}
