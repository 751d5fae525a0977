// Stand-in for the Unity engine (not Unity's code): what the inspector would have set (rule 3).
using System;
using System.Reflection;

namespace UnityEngine
{
    // When a script is attached, each public field of an engine or script object type that is
    // still null gets a blank placeholder named after the field: a child GameObject (with the
    // component when the field is a component), a Texture2D, AudioClip, Material, GUISkin or
    // GUIStyle. A null array of such gets 32 (named field+index); null entries of a set array are
    // filled too. What the script's own constructor or initialisers set is kept.
    internal static class Inspector
    {
        internal const int ArraySize = 32;
        const int MaxDepth = 3;     // placeholders' own placeholders, and so on, this deep at most

        [ThreadStatic]
        static int mDepth;

        internal static void Fill(MonoBehaviour mb)
        {
            if (mDepth >= MaxDepth)
                return;
            mDepth++;
            try
            {
                foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.DeclaringType.Assembly == typeof(Object).Assembly)
                        continue;
                    if (f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray && ft.GetArrayRank() == 1 && Fillable(ft.GetElementType()))
                    {
                        Type et = ft.GetElementType();
                        Array arr = (Array)f.GetValue(mb);
                        if (arr is null)
                        {
                            arr = Array.CreateInstance(et, ArraySize);
                            f.SetValue(mb, arr);
                        }
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) is null)
                                arr.SetValue(Make(mb, et, f.Name + i), i);
                    }
                    else if (Fillable(ft) && f.GetValue(mb) is null)
                        f.SetValue(mb, Make(mb, ft, f.Name));
                }
            }
            finally
            {
                mDepth--;
            }
        }

        static bool Fillable(Type t)
        {
            if (t == typeof(GUIStyle))
                return true;
            if (!typeof(Object).IsAssignableFrom(t))
                return false;
            if (typeof(Component).IsAssignableFrom(t))
                return true;    // abstract ones get the child's Transform when assignable
            return !t.IsAbstract;
        }

        static object Make(MonoBehaviour owner, Type t, string name)
        {
            try
            {
                if (t == typeof(GUIStyle))
                    return new GUIStyle { name = name };
                if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
                {
                    GameObject go = new GameObject(name, owner.mGameObject.mInWorld, owner.mGameObject.mTransform);
                    if (t == typeof(GameObject))
                        return go;
                    if (t.IsAssignableFrom(typeof(Transform)))
                        return go.mTransform;
                    return Engine.CanAdd(t) ? go.GetComponent(t) : null;
                }
                if (t == typeof(Texture) || t == typeof(Texture2D))
                    return new Texture2D { name = name };
                Object o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            catch (Exception e)
            {
                Debug.LogWarning("No placeholder for " + owner.GetType().Name + "." + name + ": " + e.Message);
                return null;
            }
        }
    }
}
