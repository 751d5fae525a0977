// Stand-in for the Unity engine (not Unity's code): the base of every engine object.
using System;

namespace UnityEngine
{
    // Base of GameObject, components and assets. A destroyed object compares equal to null, as in Unity.
    public class Object
    {
        string mName = "";
        internal bool mDestroyed;

        public Object()
        {
        }

        public virtual string name
        {
            get { return mName; }
            set { mName = value ?? ""; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool IsNull(Object o)
        {
            return o is null || o.mDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // Copies a GameObject (a prefab, which holds no scripts) with its children and components.
        public static Object Instantiate(Object original)
        {
            if (original is null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Instantiate(original);
        }

        // Removed at the end of the frame (at once outside a frame).
        public static void Destroy(Object obj)
        {
            Engine.RequestDestroy(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Engine.RequestDestroy(obj);
        }

        // Keeps the object's root (with its children) through level loads.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!(go is null))
                go.mKeepOnLoad = true;
        }
    }
}
