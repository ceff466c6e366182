// Stand-in for Unity's PlayerPrefs: keeps its keys as key=value lines in a plain text file in the
// working folder, written on each Set, so progress stays between runs. It is not Unity.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> keys;

        static Dictionary<string, string> saved
        {
            get
            {
                if (keys == null)
                {
                    keys = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
                }
                return keys;
            }
        }

        public static bool HasKey(string key)
        {
            return saved.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static string GetString(string key)
        {
            string value;
            return saved.TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
            File.WriteAllLines(path, saved.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            saved.Clear();
            File.Delete(path);
        }
    }
}
