namespace Together
{
    /// <summary>
    /// TGSDK 主版本
    /// </summary>
    public class TGSDKVersion
    {
        /// <summary>
        /// A static field rather than a const, so callers read whatever value it holds at run time.
        /// </summary>
        public static string TGSDKVERSION = "1.8.4p5";
    }
}
