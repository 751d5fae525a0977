// Stand-in for the Unity engine (not Unity's code): Resources, backed by placeholder files.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Rule 6. A placeholder file `<ResourcesRoot>/<path>.prefab` makes Load(path) give a GameObject
    // prefab (each non-empty line of the file not starting with '#' is a child path created under
    // it); any other path gives a blank Texture2D (missing art), and Load(path, type) a blank object
    // of that type. Prefabs are named after the last part of the path, other assets after the whole
    // path, so that a run can print what is shown or heard. The same path gives the same object
    // until Host.Reset.
    public static class Resources
    {
        public static string ResourcesRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        static readonly object mLock = new object();
        static readonly Dictionary<string, Object> mCache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static string mIndexedRoot;
        static Dictionary<string, string> mIndex;   // relative path without extension -> file

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path is null)
                return null;
            path = path.Replace('\\', '/').Trim('/');
            string key = systemTypeInstance is null ? path : path + "|" + systemTypeInstance.FullName;
            lock (mLock)
            {
                Object found;
                if (mCache.TryGetValue(key, out found) && !found.mDestroyed)
                    return found;
                found = Make(path, systemTypeInstance);
                if (!(found is null))
                    mCache[key] = found;
                return found;
            }
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { mIsDone = true };
        }

        internal static void Reset()
        {
            lock (mLock)
            {
                mCache.Clear();
                mIndexedRoot = null;
                mIndex = null;
            }
        }

        static Object Make(string path, Type type)
        {
            if (!(type is null))
            {
                // SoundManager's clips (typeof(AudioClip)): no placeholder file, a blank one
                Object o = (Object)Activator.CreateInstance(type, true);
                o.name = path;
                return o;
            }
            string file = FindFile(path);
            if (!(file is null) && Path.GetExtension(file).ToLowerInvariant() == ".prefab")
                return MakePrefab(path.Substring(path.LastIndexOf('/') + 1), file);
            return new Texture2D { name = path };
        }

        // A prefab is outside the world: Find and the frame loop ignore it until it is instantiated.
        static GameObject MakePrefab(string name, string file)
        {
            GameObject prefab = new GameObject(name, false, null);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length > 0 && !line.StartsWith("#"))
                    Engine.FindUnder(prefab.transform, line);
            }
            return prefab;
        }

        // The placeholder file for a path, any extension, case-insensitive.
        static string FindFile(string path)
        {
            string root = ResourcesRoot;
            if (mIndex is null || mIndexedRoot != root)
            {
                mIndex = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                mIndexedRoot = root;
                if (Directory.Exists(root))
                {
                    foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string rel = f.Substring(root.Length).Replace('\\', '/').Trim('/');
                        string ext = Path.GetExtension(rel);
                        if (ext.Length > 0)
                            rel = rel.Substring(0, rel.Length - ext.Length);
                        if (ext.Equals(".meta", StringComparison.OrdinalIgnoreCase))
                            continue;
                        // a .prefab wins over other files of the same path
                        if (!mIndex.ContainsKey(rel) || ext.Equals(".prefab", StringComparison.OrdinalIgnoreCase))
                            mIndex[rel] = f;
                    }
                }
            }
            string file;
            return mIndex.TryGetValue(path, out file) ? file : null;
        }
    }
}
