/*
 * Holds the spriteatlas_spriteatlas bundle name and the asset name inside it.
 */
namespace QAssetBundle
{
    public class Spriteatlas_spriteatlas
    {
        public const string BundleName = "spriteatlas_spriteatlas";
        public const string SPRITEATLAS = "spriteatlas";
    }
}
