// Stand-in for the Unity engine (not Unity's code): the host API, with which the Player program and
// the tests play Unity's part (build scenes, run frames, give input, read what is shown).
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<string> mGuiRecord = new List<string>();

        // Builds the named scene's objects and scripts; returns the scene's canonical name.
        public static Func<string, string> SceneBuilder;

        // Where Debug.Log lines go (standard output when null); called under a lock.
        public static Action<string> Output = line => Console.WriteLine(line);

        // Real milliseconds slept after each frame.
        public static int FrameSleepMs = 10;

        // Real seconds a LoadLevelAsync takes before the switch (0: at the end of the frame); the old
        // scene runs meanwhile, as on a device.
        public static float AsyncLoadSeconds = 0;

        // Destroys every object (no messages), stops coroutines, clears input, the GUI record and
        // pending loads; game time back to 0, timeScale 1, loadedLevelName "".
        public static void Reset()
        {
            Time.mMainThread = Thread.CurrentThread.ManagedThreadId;
            Engine.Reset();
            Input.Reset();
            GUI.Reset();
            Resources.Reset();
            Time.Reset();
            AsyncLoadSeconds = 0;
            mGuiRecord = new List<string>();
        }

        // A level switch done now (for the boot scene).
        public static void LoadSceneNow(string name)
        {
            Time.mMainThread = Thread.CurrentThread.ManagedThreadId;
            Engine.mPendingLevel = null;
            Engine.SwitchLevel(name);
        }

        // One frame: this frame's input, Start, Update, coroutines, OnGUI, destroys, a pending
        // level load; then ~10 ms of real time.
        public static void Frame()
        {
            Time.mMainThread = Thread.CurrentThread.ManagedThreadId;
            Engine.RunFrame();
            if (FrameSleepMs > 0)
                Thread.Sleep(FrameSleepMs);
        }

        // Frames until game time has advanced by gameSeconds (at least one frame). With timeScale 0
        // game time stands still, so it then runs that many real seconds.
        public static void RunFor(float gameSeconds)
        {
            double end = Time.Now() + gameSeconds;
            System.Diagnostics.Stopwatch real = System.Diagnostics.Stopwatch.StartNew();
            do
                Frame();
            while (Time.Now() < end && (Time.timeScale > 0 || real.Elapsed.TotalSeconds < gameSeconds));
        }

        // Input for a coming frame; each frame takes one queued event.
        /// <summary>Attaches a script as a scene does: the inspector values are set before its Awake.</summary>
        public static T Attach<T>(GameObject go, Action<T> inspector) where T : MonoBehaviour
        {
            return (T)Engine.Attach(go, typeof(T), c => inspector((T)c));
        }

        public static void Tap(string objectName)
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Tap, name = objectName });
        }

        public static void Touch()
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Touch });
        }

        public static void Key(KeyCode key)
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Key, key = key });
        }

        // A GUI click (GUI coordinates, y down) for the next OnGUI.
        public static void Click(float x, float y)
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Click, x = x, y = y });
        }

        // Mouse button down / up at a screen point (y up).
        public static void Press(float x, float y)
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Press, x = x, y = y });
        }

        public static void Release(float x, float y)
        {
            Input.Enqueue(new Input.Event { kind = Input.Kind.Release, x = x, y = y });
        }

        // OnApplicationPause(paused) or OnApplicationPause() to every behaviour.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                System.Reflection.MethodInfo m = Messages.FindMethod(mb.GetType(), "OnApplicationPause", true);
                if (m is null)
                    continue;
                object[] args = m.GetParameters().Length == 1 ? new object[] { paused } : new object[0];
                Messages.Invoke(mb, m, args, "OnApplicationPause");
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                Messages.Call(mb, "OnApplicationQuit");
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in Engine.mBehaviours.ToArray())
                if (!mb.mDestroyed && mb.mGameObject.mInWorld)
                    list.Add(mb);
            return list;
        }

        // The draws of the last frame's OnGUI calls, one line each.
        public static List<string> GuiRecord { get { return new List<string>(mGuiRecord); } }

        // The root objects in the world.
        public static List<GameObject> Roots { get { return new List<GameObject>(Engine.mRoots); } }

        // The object at a path if it exists (never creates one), for the host's `show`.
        public static GameObject Lookup(string path)
        {
            return Engine.Lookup(path);
        }
    }
}
