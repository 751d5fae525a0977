// Stand-in for the Unity engine (not Unity's code): Input and Physics.Raycast, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Home = 278, End = 279, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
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

        internal static bool HasPending
        {
            get { lock (mLock) return mQueue.Count > 0; }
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
