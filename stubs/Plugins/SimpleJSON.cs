// Stand-in for the SimpleJSON plug-in (not its code): LogStyle.cs only imports the namespace.
// An empty namespace is not recorded in an assembly, so it holds one unused internal type.
namespace SimpleJSON
{
    internal static class NamespaceMarker
    {
    }
}
