// Stand-in for the Unity engine (not Unity's code): Component and Behaviour.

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
        public Collider collider { get { return mGameObject?.collider; } }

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

        public T GetComponent<T>() where T : Component
        {
            return mGameObject.GetComponent<T>();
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
