// Stand-in for the Unity engine (not Unity's code): GameObject, the node of the scene tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal readonly Transform mTransform;
        internal bool mActive = true;
        internal bool mInWorld;     // false for prefabs (and their children) until instantiated
        internal bool mKeepOnLoad;  // DontDestroyOnLoad

        public GameObject(string name) : this(name, true, null)
        {
        }

        // A new object, in the world (as a root unless a parent is given) or not (prefab side).
        internal GameObject(string name, bool inWorld, Transform parent)
        {
            this.name = name;
            mInWorld = inWorld;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            if (!(parent is null))
            {
                mTransform.mParent = parent;
                parent.mChildren.Add(mTransform);
            }
            else if (inWorld)
                Engine.AddRoot(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return mTransform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        // Unity 3 style: the object's own flag; behaviours of an inactive object get no Update/OnGUI.
        public bool active
        {
            get { return mActive; }
            set
            {
                if (mActive == value)
                    return;
                mActive = value;
                Engine.OnActiveChanged(this, value);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in mTransform.mChildren.ToArray())
                child.gameObject.SetActiveRecursively(state);
        }

        // Rule 1: the object at that path, created blank (with missing parents) when there is none.
        public static GameObject Find(string name)
        {
            return Engine.Find(name);
        }

        // Rule 2: the component assignable to T, a blank one added when there is none.
        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            if (mDestroyed)
                throw new NullReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            Component c = FindComponent(type);
            if (!(c is null))
                return c;
            if (!Engine.CanAdd(type))
                return null;
            return AddComponent(type);
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in mComponents)
                if (type.IsInstanceOfType(c) && !c.mDestroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in mComponents)
                if (c is T t && !c.mDestroyed)
                    list.Add(t);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return Engine.Attach(this, componentType);
        }

        // Rule 9: calls the method of that name (any access) on each component that has one.
        public void SendMessage(string methodName)
        {
            Messages.Send(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Messages.Send(this, methodName, value, true);
        }
    }
}
