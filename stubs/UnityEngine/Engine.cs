// Stand-in for the Unity engine (not Unity's code): the world, the script life cycle, coroutines
// and level loads. Host.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the world as a list of root objects plus the live behaviours in attach order. Each
    /// RunFrame runs pending Starts, then Update, coroutines and OnGUI. Destroys and level switches
    /// asked for during the frame are queued and applied after it. Host.cs drives the frames, and
    /// Reset clears all of this state.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> mRoots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> mBehaviours = new List<MonoBehaviour>();   // in attach order
        static readonly List<Coroutine> mCoroutines = new List<Coroutine>();
        static readonly List<Object> mPendingDestroy = new List<Object>();
        static readonly List<AsyncOperation> mPendingOps = new List<AsyncOperation>();
        static readonly object mPendingLock = new object();   // Destroy and LoadLevel may come from other threads
        internal static bool mInFrame;
        internal static int mFrame;
        internal static string mPendingLevel;
        static float mPendingDue;       // real time (realtimeSinceStartup) the pending load is done
        internal static string mLoadedLevel = "";

        // ---- the tree ----

        internal static void AddRoot(GameObject go)
        {
            if (!mRoots.Contains(go))
                mRoots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            mRoots.Remove(go);
        }

        // The object and its descendants, parents first.
        internal static List<GameObject> Tree(GameObject top)
        {
            List<GameObject> list = new List<GameObject>();
            Queue<Transform> queue = new Queue<Transform>();
            queue.Enqueue(top.mTransform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                list.Add(t.mGameObject);
                foreach (Transform c in t.mChildren)
                    queue.Enqueue(c);
            }
            return list;
        }

        // ---- Find (rule 1) ----

        // Among the world's roots: see FindIn.
        internal static GameObject Find(string path)
        {
            if (path is null)
                return null;
            bool rooted = path.StartsWith("/");
            string[] parts = Split(path);
            if (parts.Length == 0)
                return null;
            return FindIn(mRoots.ToArray(), null, parts, rooted, true);
        }

        // Like Find, but never creates.
        internal static GameObject Lookup(string path)
        {
            if (path is null)
                return null;
            string[] parts = Split(path);
            if (parts.Length == 0)
                return null;
            GameObject[] roots = mRoots.ToArray();
            Transform[] top = new Transform[roots.Length];
            for (int i = 0; i < roots.Length; i++)
                top[i] = roots[i].mTransform;
            return FindIn(top, null, parts, path.StartsWith("/"), true, false);
        }

        // Under a transform (direct children first): see FindIn.
        internal static GameObject FindUnder(Transform under, string path)
        {
            string[] parts = Split(path ?? "");
            if (parts.Length == 0)
                return under.mGameObject;
            // The path is not rooted, so its first part may match at any depth below. Unity's
            // Transform.Find only follows the path down from the direct children.
            return FindIn(under.mChildren.ToArray(), under, parts, false, under.mGameObject.mInWorld);
        }

        static string[] Split(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // The object at the path: first as an exact path from the top level, then (unless rooted)
        // as a path ending anywhere below, breadth-first; if none, the longest existing beginning
        // of the path gets the missing rest created blank (at the top level when none).
        static GameObject FindIn(Transform[] top, Transform parent, string[] parts, bool rooted, bool inWorld, bool create = true)
        {
            GameObject found = Walk(top, parts, parts.Length);
            if (!(found is null))
                return found;
            if (!rooted)
            {
                found = Suffix(top, parts, parts.Length);
                if (!(found is null))
                    return found;
            }
            // Unity's GameObject.Find and Transform.Find return null when nothing matches. Find
            // and FindUnder reach this point and create the missing objects instead. Only Lookup
            // passes create as false and gets null.
            if (!create)
                return null;
            // create what is missing below the longest beginning that exists
            for (int n = parts.Length - 1; n >= 1; n--)
            {
                GameObject start = Walk(top, parts, n);
                if (start is null && !rooted)
                    start = Suffix(top, parts, n);
                if (!(start is null))
                    return Create(start.mTransform, parts, n, inWorld);
            }
            return Create(parent, parts, 0, inWorld);
        }

        static GameObject FindIn(GameObject[] roots, Transform parent, string[] parts, bool rooted, bool inWorld)
        {
            Transform[] top = new Transform[roots.Length];
            for (int i = 0; i < roots.Length; i++)
                top[i] = roots[i].mTransform;
            return FindIn(top, parent, parts, rooted, inWorld);
        }

        // parts[0..count) as a path starting at the top level.
        static GameObject Walk(Transform[] top, string[] parts, int count)
        {
            foreach (Transform t in top)
            {
                // Neither this nor Suffix checks mActive. Unity's GameObject.Find skips inactive
                // objects, but this stub finds them.
                if (t.mGameObject.name != parts[0] || t.mGameObject.mDestroyed)
                    continue;
                Transform at = t;
                for (int i = 1; i < count && !(at is null); i++)
                    at = Child(at, parts[i]);
                if (!(at is null))
                    return at.mGameObject;
            }
            return null;
        }

        // parts[0..count) as a path whose first part is anywhere at or below the top level.
        static GameObject Suffix(Transform[] top, string[] parts, int count)
        {
            Queue<Transform> queue = new Queue<Transform>(top);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (t.mGameObject.mDestroyed)
                    continue;
                if (t.mGameObject.name == parts[0])
                {
                    Transform at = t;
                    for (int i = 1; i < count && !(at is null); i++)
                        at = Child(at, parts[i]);
                    if (!(at is null))
                        return at.mGameObject;
                }
                foreach (Transform c in t.mChildren)
                    queue.Enqueue(c);
            }
            return null;
        }

        static Transform Child(Transform t, string name)
        {
            foreach (Transform c in t.mChildren)
                if (c.mGameObject.name == name && !c.mGameObject.mDestroyed)
                    return c;
            return null;
        }

        static GameObject Create(Transform parent, string[] parts, int from, bool inWorld)
        {
            GameObject go = null;
            for (int i = from; i < parts.Length; i++)
            {
                go = new GameObject(parts[i], inWorld, parent);
                parent = go.mTransform;
            }
            return go;
        }

        // ---- components and the life cycle (rules 2, 3, 8) ----

        // Types GetComponent may add when missing.
        internal static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface
                && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour)
                && type != typeof(Transform) && !type.ContainsGenericParameters;
        }

        internal static Component Attach(GameObject go, Type type, Action<Component> inspector = null)
        {
            if (type == typeof(Transform))
                return go.mTransform;
            if (!CanAdd(type))
                throw new ArgumentException("Cannot add a component of type " + type.FullName);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = go;
            go.mComponents.Add(c);
            if (c is MonoBehaviour mb)
            {
                Inspector.Fill(mb);
                if (inspector != null)
                    inspector(mb);
                if (go.mInWorld && !go.mDestroyed)
                    Register(mb);
            }
            return c;
        }

        // The behaviour is live: Awake, then OnEnable when active and enabled. Start comes later.
        internal static void Register(MonoBehaviour mb)
        {
            // While a scene is built, its scripts wake only once all its objects exist, as in Unity.
            if (!(mSceneScripts is null))
            {
                mSceneScripts.Add(mb);
                return;
            }
            if (mb.mRegistered)
                return;
            mb.mRegistered = true;
            mBehaviours.Add(mb);
            // Awake runs here even when the object is inactive. Unity holds Awake back until the
            // object is first activated.
            if (!mb.mAwoken)
            {
                mb.mAwoken = true;
                Messages.Call(mb, "Awake");
            }
            if (IsActive(mb) && !mb.mDestroyed)
                Messages.Call(mb, "OnEnable");
        }

        static bool Live(MonoBehaviour mb)
        {
            GameObject go = mb.mGameObject;
            return mb.mRegistered && !mb.mDestroyed && !(go is null) && !go.mDestroyed && go.mInWorld;
        }

        static bool IsActive(MonoBehaviour mb)
        {
            return mb.mEnabled && mb.mGameObject.mActive;
        }

        internal static void OnActiveChanged(GameObject go, bool active)
        {
            if (!go.mInWorld)
                return;
            foreach (Component c in go.mComponents.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !Live(mb) || !mb.mEnabled)
                    continue;
                if (active)
                    Messages.Call(mb, "OnEnable");
                else
                {
                    Messages.Call(mb, "OnDisable");
                    StopCoroutines(mb, null);   // as Unity: deactivating stops the object's coroutines
                }
            }
        }

        internal static void OnEnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!Live(mb) || !mb.mGameObject.mActive)
                return;
            Messages.Call(mb, enabled ? "OnEnable" : "OnDisable");
        }

        // ---- destruction ----

        internal static void RequestDestroy(Object obj)
        {
            if (obj is null || obj.mDestroyed)
                return;
            lock (mPendingLock)
            {
                // Outside a frame the object is destroyed at once. Unity's Destroy always waits
                // until after the current Update loop.
                if (mInFrame)
                {
                    mPendingDestroy.Add(obj);
                    return;
                }
            }
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.mDestroyed)
                return;
            if (obj is GameObject go)
            {
                Transform t = go.mTransform;
                if (!(t.mParent is null))
                    t.mParent.mChildren.Remove(t);
                else
                    RemoveRoot(go);
                List<GameObject> tree = Tree(go);
                foreach (GameObject g in tree)
                    foreach (Component c in g.mComponents.ToArray())
                        if (c is MonoBehaviour mb)
                            Disable(mb);
                foreach (GameObject g in tree)
                    Finish(g);
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    Disable(mb);
                    Finish(mb);
                }
                comp.mGameObject?.mComponents.Remove(comp);
                comp.mDestroyed = true;
            }
            else
                obj.mDestroyed = true;
        }

        // OnDisable for a live, active behaviour about to go.
        static void Disable(MonoBehaviour mb)
        {
            if (Live(mb) && IsActive(mb))
                Messages.Call(mb, "OnDisable");
        }

        static void Finish(MonoBehaviour mb)
        {
            if (mb.mDestroyed)
                return;
            // No OnDestroy message is sent here. Unity calls OnDestroy on a script whose object
            // has been active.
            StopCoroutines(mb, null);
            mb.mDestroyed = true;
            mb.mRegistered = false;
            mBehaviours.Remove(mb);
        }

        static void Finish(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c is MonoBehaviour mb)
                    Finish(mb);
                c.mDestroyed = true;
            }
            go.mDestroyed = true;
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                Object[] list;
                lock (mPendingLock)
                {
                    list = mPendingDestroy.ToArray();
                    mPendingDestroy.Clear();
                }
                if (list.Length == 0)
                    break;
                foreach (Object o in list)
                    DestroyNow(o);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { mOwner = owner, mMethodName = methodName };
            co.mStack.Push(routine);
            mCoroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in mCoroutines)
                if (ReferenceEquals(co.mOwner, owner) && (methodName is null || co.mMethodName == methodName))
                    co.mDone = true;
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        static void Step(Coroutine co)
        {
            co.mLastStepFrame = mFrame;
            co.mWaitFor = null;
            while (!co.mDone && co.mStack.Count > 0)
            {
                IEnumerator top = co.mStack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Messages.LogException(e, co.mOwner.GetType().Name + " coroutine");
                    co.mDone = true;
                    return;
                }
                if (co.mDone)
                    return;     // stopped from inside
                if (!more)
                {
                    co.mStack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.mStack.Push(nested);
                    continue;
                }
                if (y is Coroutine other && other.mDone)
                    continue;
                if (y is WaitForSeconds w)
                    co.mWaitUntil = Time.GameTime + w.mSeconds;
                co.mWaitFor = y;
                return;
            }
            co.mDone = true;
        }

        static bool Ready(Coroutine co)
        {
            object y = co.mWaitFor;
            if (y is WaitForSeconds)
                return Time.GameTime >= co.mWaitUntil;
            if (y is AsyncOperation op)
                return op.isDone;
            if (y is Coroutine other)
                return other.mDone;
            // In Unity, a yielded WWW resumes the coroutine only once its download has finished.
            return true;    // null, WWW (done at once), anything else: next frame
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in mCoroutines.ToArray())
            {
                if (co.mDone)
                    continue;
                if (!Live(co.mOwner))
                {
                    co.mDone = true;
                    continue;
                }
                if (co.mLastStepFrame == mFrame || !Ready(co))
                    continue;
                Step(co);
            }
            mCoroutines.RemoveAll(c => c.mDone);
        }

        // ---- the frame ----

        static void CallAll(string message, bool needStarted)
        {
            foreach (MonoBehaviour mb in mBehaviours.ToArray())
                if (Live(mb) && IsActive(mb) && (mb.mStarted || !needStarted))
                    Messages.Call(mb, message);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 20; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in mBehaviours.ToArray())
                {
                    if (mb.mStarted || !Live(mb) || !IsActive(mb))
                        continue;
                    any = true;
                    mb.mStarted = true;
                    if (Messages.Call(mb, "Start") is IEnumerator routine && Live(mb))
                        StartCoroutine(mb, routine, "Start");
                }
                if (!any)
                    break;
            }
        }

        internal static void RunFrame()
        {
            mFrame++;
            Time.BeginFrame();
            Input.BeginFrame();
            mInFrame = true;
            try
            {
                RunStarts();
                // No FixedUpdate or LateUpdate is sent, unlike Unity. OnGUI runs once per frame
                // here, where Unity calls it for each GUI event.
                CallAll("Update", true);
                RunCoroutines();
                GUI.mDraws = new List<string>();
                CallAll("OnGUI", true);
                Host.mGuiRecord = GUI.mDraws;
                GUI.mDraws = new List<string>();
            }
            finally
            {
                mInFrame = false;
            }
            ProcessDestroys();
            string level;
            lock (mPendingLock)
            {
                level = Time.realtimeSinceStartup < mPendingDue ? null : mPendingLevel;
                if (!(level is null))
                    mPendingLevel = null;
            }
            if (!(level is null))
                SwitchLevel(level);
            Input.EndFrame();
        }

        // ---- levels ----

        // An async load takes Host.AsyncLoadSeconds of real time, as a device's loading does.
        internal static AsyncOperation RequestLevel(string name, bool async = false)
        {
            AsyncOperation op = new AsyncOperation();
            lock (mPendingLock)
            {
                mPendingOps.Add(op);
                mPendingLevel = name;   // the last request of a frame wins
                mPendingDue = async ? Time.realtimeSinceStartup + Host.AsyncLoadSeconds : 0;
            }
            return op;
        }

        static List<MonoBehaviour> mSceneScripts;

        static bool Kept(GameObject root)
        {
            foreach (GameObject go in Tree(root))
                if (go.mKeepOnLoad)
                    return true;
            return false;
        }

        // Objects not kept get OnDisable and leave the world, the host builds the scene, then they
        // are destroyed.
        internal static void SwitchLevel(string name)
        {
            List<GameObject> doomed = new List<GameObject>();
            foreach (GameObject root in mRoots.ToArray())
                if (!Kept(root))
                    doomed.Add(root);
            foreach (GameObject root in doomed)
                foreach (GameObject go in Tree(root))
                    foreach (Component c in go.mComponents.ToArray())
                        if (c is MonoBehaviour mb)
                            Disable(mb);
            foreach (GameObject root in doomed)
            {
                RemoveRoot(root);
                foreach (GameObject go in Tree(root))
                    go.mInWorld = false;
            }
            Time.LevelLoaded();
            string canonical;
            try
            {
                Func<string, string> builder = Host.SceneBuilder;
                mSceneScripts = new List<MonoBehaviour>();
                canonical = builder is null ? name : builder(name);
            }
            catch (Exception e)
            {
                Messages.LogException(e, "building scene " + name);
                canonical = null;
            }
            finally
            {
                List<MonoBehaviour> built = mSceneScripts;
                mSceneScripts = null;
                foreach (MonoBehaviour mb in built)
                    if (!mb.mDestroyed && mb.mGameObject.mInWorld)
                        Register(mb);
            }
            AsyncOperation[] ops;
            lock (mPendingLock)
            {
                ops = mPendingOps.ToArray();
                mPendingOps.Clear();
            }
            foreach (GameObject root in doomed)
                foreach (GameObject go in Tree(root))
                    Finish(go);
            // No OnLevelWasLoaded message goes to the scripts after the switch, unlike Unity. The
            // doomed objects also get no OnDestroy.
            mLoadedLevel = canonical ?? name;
            foreach (AsyncOperation op in ops)
                op.mIsDone = true;
            ProcessDestroys();
        }

        internal static void Reset()
        {
            foreach (GameObject root in mRoots.ToArray())
                foreach (GameObject go in Tree(root))
                {
                    foreach (Component c in go.mComponents)
                    {
                        c.mDestroyed = true;
                        if (c is MonoBehaviour mb)
                            mb.mRegistered = false;
                    }
                    go.mDestroyed = true;
                }
            mRoots.Clear();
            mBehaviours.Clear();
            mCoroutines.Clear();
            lock (mPendingLock)
            {
                mPendingDestroy.Clear();
                mPendingOps.Clear();
                mPendingLevel = null;
            }
            mLoadedLevel = "";
            mFrame = 0;
            mInFrame = false;
        }
    }
}
