// Stand-in for Unity's PlayerPrefs: the values live in a plain text file, one "key<TAB>type<TAB>value"
// a line. As in Unity a key holds one type: a Get of another type gives the default.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string path = "PlayerPrefs.txt";

        /// <summary>
        /// The file the values are kept in; setting it reads that file (a missing one holds no values).
        /// </summary>
        public static string filePath
        {
            set
            {
                path = value;
                values.Clear();
                if (!File.Exists(path)) {
                    return;
                }
                foreach (string line in File.ReadAllLines(path)) {
                    string[] parts = line.Split('\t');
                    if (parts[1] == "int") {
                        values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    } else if (parts[1] == "float") {
                        values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                    } else {
                        values[parts[0]] = parts[2];
                    }
                }
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(v => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}",
                v.Key, v.Value is int ? "int" : v.Value is float ? "float" : "string", v.Value)));
        }
    }
}
