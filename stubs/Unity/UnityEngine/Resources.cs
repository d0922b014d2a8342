// Stand-in for the Unity engine's Resources and TextAsset (no engine here): files under <app>/Resources, registered prefabs, else placeholder templates.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Load reads a file under the app's Resources folder (.txt, .bytes or any other extension) as
    /// a TextAsset, else asks Engine for a prefab. For any other non-abstract type, every path
    /// yields a new instance cached per type and path, where Unity returns null for a path it
    /// lacks.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
            {
                string file = FindFile(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { objName = name };
                if (systemTypeInstance == typeof(TextAsset)) return null;
            }
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject)) return Engine.Prefab(path);
            if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return Engine.Prefab(path).GetComponent(systemTypeInstance);
            if (systemTypeInstance.IsAbstract) return null;
            string key = systemTypeInstance.FullName + ":" + path;
            Object asset;
            if (!Engine.assets.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.objName = name;
                Engine.assets[key] = asset;
            }
            return asset;
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string ext in new[] { ".txt", ".bytes" }) if (File.Exists(full + ext)) return full + ext;
            string[] others = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            return others.Length > 0 ? others[0] : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
