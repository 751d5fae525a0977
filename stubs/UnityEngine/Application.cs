// Stand-in for the Unity engine (not Unity's code): Application, Screen, Time and Debug.
using System;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    // The platforms the scripts tell apart.
    public enum RuntimePlatform
    {
        OSXPlayer = 1, IPhonePlayer = 8, Android = 11
    }

    public static class Application
    {
        // Host setting (rule 12).
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static string loadedLevelName { get { return Engine.mLoadedLevel; } }

        // The switch happens at the end of the frame (rule 8); an async one once its loading time is over.
        public static void LoadLevel(string name)
        {
            Engine.RequestLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.RequestLevel(levelName, true);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Screen
    {
        // Host settings (rule 12).
        public static int width = 1024;
        public static int height = 768;
    }

    // Rule 7: game time follows the real clock times timeScale. On the thread that runs the
    // frames, time stands still within a frame (as in Unity); other threads read the live clock.
    public static class Time
    {
        static readonly object mLock = new object();
        static readonly Stopwatch mClock = Stopwatch.StartNew();
        static double mGameBase;        // game time at mRealBase
        static double mRealBase;
        static float mScale = 1f;
        static double mFrameTime;       // game time at the start of this frame
        static double mLevelStart;
        static float mDelta;
        internal static int mMainThread = -1;

        static double Real()
        {
            return mClock.Elapsed.TotalSeconds;
        }

        // The live game clock.
        internal static double Now()
        {
            lock (mLock) return mGameBase + (Real() - mRealBase) * mScale;
        }

        static bool OnMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == mMainThread; }
        }

        // Game time as the calling thread sees it.
        internal static double GameTime
        {
            get { return OnMainThread ? mFrameTime : Now(); }
        }

        internal static void BeginFrame()
        {
            double now = Now();
            mDelta = (float)(now - mFrameTime);
            if (mDelta < 0)
                mDelta = 0;
            mFrameTime = now;
        }

        internal static void LevelLoaded()
        {
            mFrameTime = Now();
            mLevelStart = mFrameTime;
        }

        internal static void Reset()
        {
            lock (mLock)
            {
                mGameBase = 0;
                mRealBase = Real();
                mScale = 1f;
            }
            mFrameTime = 0;
            mLevelStart = 0;
            mDelta = 0;
        }

        public static float time { get { return (float)GameTime; } }
        public static float timeSinceLevelLoad { get { return (float)(GameTime - mLevelStart); } }
        public static float smoothDeltaTime { get { return mDelta; } }
        public static float realtimeSinceStartup { get { return (float)Real(); } }

        // Host setting: changing it keeps the game time reached so far.
        public static float timeScale
        {
            get { return mScale; }
            set
            {
                lock (mLock)
                {
                    double real = Real();
                    mGameBase = mGameBase + (real - mRealBase) * mScale;
                    mRealBase = real;
                    mScale = value < 0 ? 0 : value;
                }
            }
        }
    }

    // One line per message to Host.Output (standard output by default); safe from any thread.
    public static class Debug
    {
        static readonly object mLock = new object();

        internal static void Write(string line)
        {
            lock (mLock)
            {
                Action<string> output = Host.Output;
                if (output is null)
                    Console.WriteLine(line);
                else
                    output(line);
            }
        }

        static string Text(object message)
        {
            return message is null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Write(Text(message));
        }

        public static void LogWarning(object message)
        {
            Write("WARNING: " + Text(message));
        }

        public static void LogError(object message)
        {
            Write("ERROR: " + Text(message));
        }
    }
}
