/*
 * Names the testimage_png bundle and its one asset as compile-time constants.
 */
namespace QAssetBundle
{
    public class Testimage_png
    {
        public const string BundleName = "testimage_png";
        public const string TESTIMAGE = "testimage";
    }
}
