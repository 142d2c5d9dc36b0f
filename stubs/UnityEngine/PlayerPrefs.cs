// A plain stand-in for the Unity engine's PlayerPrefs: kept in a plain file in the working folder,
// one "key<TAB>value" a line, so that values last from one run to the next.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                return prefs ??= File.Exists(FileName)
                    ? File.ReadAllLines(FileName).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                    : new Dictionary<string, string>();
            }
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out var value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out var value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }
}
