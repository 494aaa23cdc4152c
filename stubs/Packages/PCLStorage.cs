// Stand-in for PCLStorage: the app imports the namespace (AppareilBDD.cs) and calls none of its
// members, so the namespace holds nothing the app can use.
namespace PCLStorage
{
    internal static class NamespaceOnly
    {
    }
}
