// Stand-in for UnityEngine.PlayerPrefs: string values kept in a JSON file at the settable
// PlayerPrefs.FilePath (read again when the path changes, written on every change).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath;
        static Dictionary<string, string> values;

        public static string FilePath
        {
            get { return filePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(FilePath)))
                        {
                            values[p.Key] = (string)p.Value;
                        }
                    }
                }
                return values;
            }
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            // Every change is written to the file at once. Unity keeps changes in memory until
            // Save is called or the application quits.
            Save();
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void Save()
        {
            JObject o = new JObject();
            foreach (KeyValuePair<string, string> p in Values)
            {
                o[p.Key] = p.Value;
            }
            string dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(FilePath, o.ToString());
        }
    }
}
