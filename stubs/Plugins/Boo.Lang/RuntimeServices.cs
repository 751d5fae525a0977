// Stand-in for the Boo.Lang runtime (not its code): what the UnityScript-compiled scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's string + anything.
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
