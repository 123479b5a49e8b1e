/*
 * Static logging calls share one switch, useLog; each method only tests it and returns, ignoring
 * msg and args.
 */
namespace LuaInterface
{

    public static class Debugger
    {
        /// <summary>
        /// Public and mutable: any caller can turn off all three methods at once.
        /// </summary>
        public static bool useLog = true;
        public static void Log(object msg, params object[] args)
        {
            if (!useLog) return;

        }
        public static void LogError(object msg, params object[] args)
        {
            if (!useLog) return;

        }

        public static void LogWarning(object msg, params object[] args)
        {
            if (!useLog) return;

        }
    }


}
