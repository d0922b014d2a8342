// Stand-in for the Unity engine's PlayerPrefs (no engine here): values kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Keeps ints and strings in PlayerPrefs.txt, one line per key, holding key, i or s, and value
    /// split by tabs, with backslash escapes for tabs, newlines and backslashes. The file is reread
    /// when persistentDataPath changes. Each set or deleted key rewrites the whole file at once,
    /// unlike Unity, which writes on Save or on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && path == loadedFrom) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Unescape(p[0]), v = Unescape(p[2]);
                        int i;
                        if (p[1] == "i" && int.TryParse(v, out i)) values[key] = i; else if (p[1] == "s") values[key] = v;
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        static void Save()
        {
            StringBuilder b = new StringBuilder();
            foreach (KeyValuePair<string, object> p in values)
                b.Append(Escape(p.Key)).Append('\t').Append(p.Value is int ? "i" : "s").Append('\t').Append(Escape(p.Value.ToString())).Append('\n');
            File.WriteAllText(FilePath, b.ToString(), Encoding.UTF8);
        }

        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static string GetString(string key)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
        }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
    }
}
