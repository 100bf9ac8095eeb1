// Stand-in for the Unity engine (not Unity's code): saved preferences, kept in memory and, when
// the setting UNITY_PLAYERPREFS names a file, in that file so that a later run sees them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string SaveFile { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"); } }

        // Each value is kept in the file with its kind: "i" int, "f" float, "s" string.
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(SaveFile) && File.Exists(SaveFile))
                    foreach (var e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(SaveFile)))
                        values[e.Key] = e.Value[0] == "i" ? int.Parse(e.Value[1], CultureInfo.InvariantCulture)
                            : e.Value[0] == "f" ? float.Parse(e.Value[1], CultureInfo.InvariantCulture) : (object)e.Value[1];
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            if (string.IsNullOrEmpty(SaveFile)) return;
            var saved = Values.ToDictionary(e => e.Key, e => new[] { e.Value is int ? "i" : e.Value is float ? "f" : "s",
                Convert.ToString(e.Value, CultureInfo.InvariantCulture) });
            File.WriteAllText(SaveFile, JsonSerializer.Serialize(saved));
        }

        static T Get<T>(string key, T unset) { return Values.TryGetValue(key, out object v) && v is T t ? t : unset; }

        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static string GetString(string key) { return Get(key, ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }

        public static void DeleteAll()
        {
            Values.Clear();
            if (!string.IsNullOrEmpty(SaveFile)) File.Delete(SaveFile);
        }
    }
}
