/*
 * String constants give the starcoinnormal_png bundle and its single asset name.
 */
namespace QAssetBundle
{
    public class Starcoinnormal_png
    {
        public const string BundleName = "starcoinnormal_png";
        public const string STARCOINNORMAL = "starcoinnormal";
    }
}
