/*
 * Names the testview_prefab bundle; its asset value "testview" also appears as Lua.TESTVIEW.
 */
namespace QAssetBundle
{
    public class Testview_prefab
    {
        public const string BundleName = "testview_prefab";
        public const string TESTVIEW = "testview";
    }
}
