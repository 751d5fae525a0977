// Stand-in for the Unity engine (not Unity's code): messages found by name through reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Looks up message methods by name on a script's type and its base types below MonoBehaviour,
    /// caching each answer per type, name and wanted form under one lock, and calls them so that an
    /// exception thrown inside the called method is logged instead of passed on; Send does this for
    /// each script of an object that is not destroyed, converting the value to the parameter's type
    /// first.
    /// </summary>
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object mLock = new object();
        static readonly Dictionary<(Type, string, bool), MethodInfo> mCache = new Dictionary<(Type, string, bool), MethodInfo>();

        // The method of that name, any access, on the type or a base type, with no parameter or one.
        // With wantArg the one-parameter form is preferred, else the parameterless one.
        internal static MethodInfo FindMethod(Type type, string name, bool wantArg)
        {
            var key = (type, name, wantArg);
            lock (mLock)
            {
                MethodInfo found;
                if (mCache.TryGetValue(key, out found))
                    return found;
                MethodInfo none = null, one = null;
                for (Type t = type; !(t is null) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition)
                            continue;
                        int n = m.GetParameters().Length;
                        if (n == 0 && none is null)
                            none = m;
                        else if (n == 1 && one is null)
                            one = m;
                    }
                }
                found = wantArg ? (one ?? none) : (none ?? one);
                mCache[key] = found;
                return found;
            }
        }

        // Calls a parameterless message; returns what it returned (null if absent).
        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m is null || m.GetParameters().Length != 0)
                return null;
            return Invoke(mb, m, new object[0], name);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args, string what)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e, target.GetType().Name + "." + what);
                return null;
            }
            catch (ArgumentException e)
            {
                LogException(e, target.GetType().Name + "." + what);
                return null;
            }
        }

        internal static void LogException(Exception e, string where)
        {
            Debug.LogError(e.GetType().Name + " in " + where + ": " + e.Message + "\n" + e.StackTrace);
        }

        // One message to each component of the object that has the method; false if none had it.
        internal static bool Send(GameObject go, string name, object value, bool hasValue)
        {
            bool any = false;
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c.mDestroyed || !(c is MonoBehaviour))
                    continue;
                MethodInfo m = FindMethod(c.GetType(), name, hasValue);
                if (m is null)
                    continue;
                any = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[0];
                if (ps.Length == 1)
                    args = new[] { Convert(value, ps[0].ParameterType) };
                Invoke(c, m, args, name);
            }
            if (!any)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
            return any;
        }

        static object Convert(object value, Type type)
        {
            if (value is null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            try
            {
                if (type.IsEnum)
                    return value is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                    return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            return value;   // Invoke reports the mismatch
        }
    }
}
