// Stand-in for UnityEngine.Time, Application (systemLanguage from the process culture), Screen
// (a fixed 1080x1920 portrait screen) and Debug (messages go to standard output).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static double now;
        static double unscaledNow;
        static float frameDelta;
        static float unscaledFrameDelta;
        static float scale = 1f;
        static bool inFixedStep;

        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        // Inside FixedUpdate, deltaTime is the fixed step (as in Unity).
        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledFrameDelta; }
        }

        public static double timeAsDouble
        {
            get { return now; }
        }

        public static float unscaledTime
        {
            get { return (float)unscaledNow; }
        }

        public static double unscaledTimeAsDouble
        {
            get { return unscaledNow; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance(float frameTime)
        {
            unscaledFrameDelta = frameTime;
            // No cap is put on the frame time, unlike Unity, which limits deltaTime to
            // Time.maximumDeltaTime; here a long frame passes whole into deltaTime and time.
            frameDelta = frameTime * scale;
            now += frameDelta;
            unscaledNow += frameTime;
            frameCount++;
        }

        internal static void BeginFixedStep()
        {
            inFixedStep = true;
        }

        internal static void EndFixedStep()
        {
            inFixedStep = false;
        }

        internal static void ResetTime()
        {
            now = 0;
            unscaledNow = 0;
            frameDelta = 0f;
            unscaledFrameDelta = 0f;
            scale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
            frameCount = 0;
        }
    }

    public enum SystemLanguage
    {
        Arabic = 1,
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Indonesian = 20,
        Japanese = 22,
        Korean = 23,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // The language of the process's UI culture (Unknown for the invariant culture).
        public static SystemLanguage systemLanguage
        {
            get { return FromCulture(CultureInfo.CurrentUICulture); }
        }

        static SystemLanguage FromCulture(CultureInfo culture)
        {
            string n = culture.Name;
            if (n.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
            {
                if (n.Contains("Hant") || n.EndsWith("TW") || n.EndsWith("HK") || n.EndsWith("MO"))
                {
                    return SystemLanguage.ChineseTraditional;
                }
                if (n.Contains("Hans") || n.EndsWith("CN") || n.EndsWith("SG"))
                {
                    return SystemLanguage.ChineseSimplified;
                }
                return SystemLanguage.Chinese;
            }
            switch (culture.TwoLetterISOLanguageName)
            {
                case "ar": return SystemLanguage.Arabic;
                case "en": return SystemLanguage.English;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "id": return SystemLanguage.Indonesian;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "pt": return SystemLanguage.Portuguese;
                case "ru": return SystemLanguage.Russian;
                case "es": return SystemLanguage.Spanish;
                case "vi": return SystemLanguage.Vietnamese;
                // Only the languages in this enum are mapped; any other, such as Dutch, gives
                // Unknown here, whereas Unity reports its own SystemLanguage value for it.
                default: return SystemLanguage.Unknown;
            }
        }

        // A per-user data folder for the game (PlayerPrefs lives here unless its FilePath is set).
        public static string persistentDataPath
        {
            get
            {
                string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.GetTempPath();
                }
                return Path.Combine(root, "PlaneShooter");
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed in this stub, unlike Unity, where Screen.width and height report the real screen
        /// or window size.
        /// </summary>
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Output goes to standard output only, unlike Unity, which writes to its Console and log
        /// file.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
