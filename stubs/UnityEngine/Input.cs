// Stand-in for the Unity engine (not Unity's code): Input and Physics.Raycast, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This Touch carries no data, unlike Unity's Touch, which holds a finger id, position and
    /// phase; only the count of touches means anything here.
    /// </summary>
    public struct Touch
    {
    }

    // The key the scripts read (and None, no key).
    public enum KeyCode
    {
        None = 0, D = 100
    }

    // What the host queued; each frame takes one event (rule 10).
    public static class Input
    {
        internal enum Kind { Tap, Touch, Key, Click, Press, Release }

        internal sealed class Event
        {
            internal Kind kind;
            internal string name;
            internal KeyCode key;
            internal float x, y;
        }

        static readonly object mLock = new object();
        static readonly Queue<Event> mQueue = new Queue<Event>();

        // this frame's state
        static bool mDown, mUp;
        static Vector3 mMouse;
        static KeyCode mKey = KeyCode.None;
        static Touch[] mTouches = new Touch[0];
        internal static Transform mTapTarget;
        internal static bool mHasClick;
        internal static Vector2 mClick;

        internal static void Enqueue(Event e)
        {
            lock (mLock) mQueue.Enqueue(e);
        }

        // Makes the next queued event this frame's input.
        internal static void BeginFrame()
        {
            Event e;
            lock (mLock)
                e = mQueue.Count > 0 ? mQueue.Dequeue() : null;
            if (e is null)
                return;
            switch (e.kind)
            {
                case Kind.Tap:
                    GameObject target = GameObject.Find(e.name);
                    mTapTarget = target?.transform;
                    mDown = true;
                    mMouse = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                    break;
                case Kind.Touch:
                    mTouches = new[] { new Touch() };
                    break;
                case Kind.Key:
                    mKey = e.key;
                    break;
                case Kind.Click:
                    mHasClick = true;
                    mClick = new Vector2(e.x, e.y);
                    break;
                case Kind.Press:
                    mDown = true;
                    mMouse = new Vector3(e.x, e.y, 0);
                    break;
                case Kind.Release:
                    mUp = true;
                    mMouse = new Vector3(e.x, e.y, 0);
                    break;
            }
        }

        internal static void EndFrame()
        {
            mDown = false;
            mUp = false;
            mKey = KeyCode.None;
            mTouches = new Touch[0];
            mTapTarget = null;
            mHasClick = false;
        }

        internal static void Reset()
        {
            lock (mLock) mQueue.Clear();
            EndFrame();
            mMouse = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key) { return mKey != KeyCode.None && mKey == key; }

        /// <summary>
        /// Only button 0 ever reports a press or release in this stub, while Unity also reports the
        /// right and middle buttons (1 and 2).
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mUp; }
        public static Vector3 mousePosition { get { return mMouse; } }

        public static int touchCount { get { return mTouches.Length; } }
    }

    // No physics here: a ray hits the object the host tapped this frame, and nothing else.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Transform t = Input.mTapTarget;
            if (t is null || t.mDestroyed || t.gameObject.mDestroyed || !t.gameObject.active)
                return false;
            hitInfo.mTransform = t;
            return true;
        }
    }
}
