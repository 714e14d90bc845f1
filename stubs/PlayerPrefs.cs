// Stand-in for the Unity engine's PlayerPrefs: kept in memory, Save writes them to PlayerPrefs.txt
// in the working folder, which the next run reads.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Saved settings.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

        static PlayerPrefs()
        {
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] kv = line.Split('\t');
                prefs[kv[0]] = kv[1];
            }
        }

        /// <summary>
        /// A key written by another setter gives its text, its parsed number or a FormatException
        /// here, where Unity returns the default value.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return prefs.ContainsKey(key) ? int.Parse(prefs[key]) : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return prefs.ContainsKey(key) ? float.Parse(prefs[key], CultureInfo.InvariantCulture) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.ContainsKey(key) ? prefs[key] : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
        public static void SetFloat(string key, float value) { prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in prefs) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(file, lines);
        }
    }
}
