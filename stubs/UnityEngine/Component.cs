// Stand-in for the Unity engine (not Unity's code): Component and Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject?.mTransform; } }
        public Renderer renderer { get { return mGameObject?.renderer; } }
        public Animation animation { get { return mGameObject?.animation; } }
        public AudioSource audio { get { return mGameObject?.audio; } }
        public Camera camera { get { return mGameObject?.camera; } }
        public Collider collider { get { return mGameObject?.collider; } }
        public Rigidbody rigidbody { get { return mGameObject?.rigidbody; } }
        public GUITexture guiTexture { get { return mGameObject?.guiTexture; } }

        // A component carries its object's name.
        public override string name
        {
            get { return mGameObject is null ? base.name : mGameObject.name; }
            set
            {
                if (mGameObject is null)
                    base.name = value;
                else
                    mGameObject.name = value;
            }
        }

        public string tag
        {
            get { return mGameObject?.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public T GetComponent<T>() where T : Component
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            return mGameObject.TryGetComponent(out component);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return mGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return mGameObject.GetComponentsInChildren<T>();
        }

        public void SendMessage(string methodName)
        {
            mGameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            mGameObject.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            mGameObject.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            mGameObject.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object value)
        {
            mGameObject.BroadcastMessage(methodName, value);
        }

        // Copy for Instantiate: engine components copy field by field, then fix what they own.
        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.mGameObject = owner;
            copy.mDestroyed = false;
            copy.AfterClone();
            return copy;
        }

        internal virtual void AfterClone()
        {
        }
    }

    // A component that can be switched on and off.
    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                    return;
                mEnabled = value;
                if (this is MonoBehaviour mb)
                    Engine.OnEnabledChanged(mb, value);
            }
        }
    }
}
