// Stand-in for the Unity engine (not Unity's code): MonoBehaviour, coroutines and what they wait for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // A script. Its messages (Awake, Start, Update, OnGUI, ...) are found by name, any access.
    public class MonoBehaviour : Behaviour
    {
        internal bool mRegistered;  // attached to an object in the world
        internal bool mAwoken;
        internal bool mStarted;

        // Runs the routine at once up to its first yield, then resumes it in the frame loop.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine is null)
                throw new ArgumentNullException(nameof(routine));
            return Engine.StartCoroutine(this, routine, null);
        }

        // Invokes the named method (any access) of this behaviour as a coroutine.
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null, false);
        }

        Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            MethodInfo m = Messages.FindMethod(GetType(), methodName, hasValue);
            if (m is null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method in " + GetType().Name);
                return null;
            }
            object result;
            try
            {
                result = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : new object[0]);
            }
            catch (TargetInvocationException e)
            {
                Messages.LogException(e.InnerException ?? e, GetType().Name + "." + methodName);
                return null;
            }
            if (result is IEnumerator routine)
                return Engine.StartCoroutine(this, routine, methodName);
            return null;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    // What StartCoroutine returns; yielding it waits until that coroutine ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal object mWaitFor;           // what the last yield returned
        internal double mWaitUntil;         // for WaitForSeconds (game time)
        internal int mLastStepFrame = -1;
        internal bool mDone;
        internal string mMethodName;

        internal Coroutine()
        {
        }
    }

    // Waits that many seconds of game time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    // A level load in progress (LoadLevelAsync) or an unload; done once the work is done.
    public class AsyncOperation : YieldInstruction
    {
        internal bool mIsDone;

        public bool isDone { get { return mIsDone; } }
    }

    // No network here: done at once, with a blank texture named after its URL.
    public sealed class WWW
    {
        readonly string mUrl;
        Texture2D mTexture;

        public WWW(string url)
        {
            mUrl = url;
        }

        public Texture2D texture
        {
            get
            {
                if (mTexture is null)
                    mTexture = new Texture2D { name = mUrl };
                return mTexture;
            }
        }
    }
}
