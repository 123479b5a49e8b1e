// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in a JSON file at the settable
// PlayerPrefs.FilePath (read again when the path changes, written on every change).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath;
        static Dictionary<string, object> values;

        public static string FilePath
        {
            get { return filePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(FilePath)))
                        {
                            switch (p.Value.Type)
                            {
                                case JTokenType.Integer:
                                    values[p.Key] = (int)p.Value;
                                    break;
                                case JTokenType.Float:
                                    values[p.Key] = (float)p.Value;
                                    break;
                                default:
                                    values[p.Key] = (string)p.Value;
                                    break;
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            JObject o = new JObject();
            foreach (KeyValuePair<string, object> p in Values)
            {
                o[p.Key] = JToken.FromObject(p.Value);
            }
            string dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(FilePath, o.ToString());
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }
    }
}
