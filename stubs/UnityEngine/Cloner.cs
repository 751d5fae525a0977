// Stand-in for the Unity engine (not Unity's code): Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // A GameObject is copied with its children and components; the copy is a live root named
    // original + "(Clone)". Scripts are new instances with the saved (public or [SerializeField])
    // fields copied; references into the copied tree point at the copies, as in Unity.
    internal static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            if (original is GameObject go)
                return CloneTree(go, null);
            if (original is Component c)
            {
                Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                CloneTree(c.mGameObject, map);
                return (Object)map[c];
            }
            Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(original, null);
            if (copy is Material m)
                copy = new Material(m);
            copy.name = original.name + "(Clone)";
            copy.mDestroyed = false;
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            if (map is null)
                map = new Dictionary<Object, Object>();
            GameObject root = Copy(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (Object o in new List<Object>(map.Values))
                if (o is MonoBehaviour mb)
                    Remap(mb, map);
            foreach (GameObject g in Engine.Tree(root))
                foreach (Component c in g.mComponents.ToArray())
                    if (c is MonoBehaviour mb && !mb.mDestroyed)
                        Engine.Register(mb);
            return root;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, true, parent);
            go.mActive = source.mActive;
            go.tag = source.tag;
            go.layer = source.layer;
            go.mTransform.CopyLocalFrom(source.mTransform);
            map[source] = go;
            map[source.mTransform] = go.mTransform;
            foreach (Component c in source.mComponents)
            {
                if (c is Transform || c.mDestroyed)
                    continue;
                Component copy = c.CloneFor(go);
                go.mComponents.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.mTransform.mChildren.ToArray())
                if (!child.mGameObject.mDestroyed)
                    Copy(child.mGameObject, go.mTransform, map);
            return go;
        }

        // A new instance of the script (its constructor runs) with the saved fields copied.
        internal static Component CloneBehaviour(MonoBehaviour source, GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(source.GetType(), true);
            copy.mGameObject = owner;
            copy.mEnabled = source.mEnabled;
            copy.useGUILayout = source.useGUILayout;
            foreach (FieldInfo f in SavedFields(source.GetType()))
            {
                object value = f.GetValue(source);
                if (value is Array arr)
                    value = arr.Clone();
                else if (value is IList list && value.GetType().IsGenericType)
                    value = Activator.CreateInstance(value.GetType(), list);
                f.SetValue(copy, value);
            }
            return copy;
        }

        static IEnumerable<FieldInfo> SavedFields(Type type)
        {
            for (Type t = type; !(t is null) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    if (Saved(f.FieldType))
                        yield return f;
                }
        }

        // Types Unity saves with a script.
        static bool Saved(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsValueType && t.Namespace == "UnityEngine")
                return true;
            if (t == typeof(GUIStyle))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && Saved(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Saved(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(IEnumerable).IsAssignableFrom(t);
        }

        // Fields pointing into the copied tree now point at the copies.
        static void Remap(MonoBehaviour mb, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SavedFields(mb.GetType()))
            {
                object value = f.GetValue(mb);
                if (value is Object o)
                {
                    Object to;
                    if (map.TryGetValue(o, out to))
                        f.SetValue(mb, to);
                }
                else if (value is Object[] arr)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        Object to;
                        if (!(arr[i] is null) && map.TryGetValue(arr[i], out to))
                            arr.SetValue(to, i);
                    }
                }
            }
        }
    }
}
