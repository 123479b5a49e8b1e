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
        static double fixedNow;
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

        public static float time
        {
            get { return inFixedStep ? (float)fixedNow : (float)now; }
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

        public static float fixedTime
        {
            get { return (float)fixedNow; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)unscaledNow; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance(float frameTime)
        {
            unscaledFrameDelta = frameTime;
            frameDelta = frameTime * scale;
            now += frameDelta;
            unscaledNow += frameTime;
            frameCount++;
        }

        internal static void BeginFixedStep()
        {
            fixedNow += fixedDeltaTime;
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
            fixedNow = 0;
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
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Hungarian = 18,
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
                case "af": return SystemLanguage.Afrikaans;
                case "ar": return SystemLanguage.Arabic;
                case "eu": return SystemLanguage.Basque;
                case "be": return SystemLanguage.Belarusian;
                case "bg": return SystemLanguage.Bulgarian;
                case "ca": return SystemLanguage.Catalan;
                case "cs": return SystemLanguage.Czech;
                case "da": return SystemLanguage.Danish;
                case "nl": return SystemLanguage.Dutch;
                case "en": return SystemLanguage.English;
                case "et": return SystemLanguage.Estonian;
                case "fo": return SystemLanguage.Faroese;
                case "fi": return SystemLanguage.Finnish;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "el": return SystemLanguage.Greek;
                case "he": return SystemLanguage.Hebrew;
                case "hu": return SystemLanguage.Hungarian;
                case "is": return SystemLanguage.Icelandic;
                case "id": return SystemLanguage.Indonesian;
                case "it": return SystemLanguage.Italian;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "lv": return SystemLanguage.Latvian;
                case "lt": return SystemLanguage.Lithuanian;
                case "nb":
                case "nn":
                case "no": return SystemLanguage.Norwegian;
                case "pl": return SystemLanguage.Polish;
                case "pt": return SystemLanguage.Portuguese;
                case "ro": return SystemLanguage.Romanian;
                case "ru": return SystemLanguage.Russian;
                case "hr":
                case "sr":
                case "bs": return SystemLanguage.SerboCroatian;
                case "sk": return SystemLanguage.Slovak;
                case "sl": return SystemLanguage.Slovenian;
                case "es": return SystemLanguage.Spanish;
                case "sv": return SystemLanguage.Swedish;
                case "th": return SystemLanguage.Thai;
                case "tr": return SystemLanguage.Turkish;
                case "uk": return SystemLanguage.Ukrainian;
                case "vi": return SystemLanguage.Vietnamese;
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
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
