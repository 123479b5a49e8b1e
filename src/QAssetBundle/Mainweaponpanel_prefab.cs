/*
 * Gives the mainweaponpanel_prefab bundle name and its single asset name as constants.
 */
namespace QAssetBundle
{
    public class Mainweaponpanel_prefab
    {
        public const string BundleName = "mainweaponpanel_prefab";
        public const string MAINWEAPONPANEL = "mainweaponpanel";
    }
}
