// Stand-in for the namespaces of packages that src only imports and never uses: Search, RangeObj,
// Navigation.PathCurve, SimpleInputNamespace, Michsky.UI.ModernUIPack, TMPro (a marker type each,
// since C# cannot import a namespace that declares no type).
namespace Search
{
    internal static class NamespaceMarker
    {
    }
}

namespace RangeObj
{
    internal static class NamespaceMarker
    {
    }
}

namespace Navigation.PathCurve
{
    internal static class NamespaceMarker
    {
    }
}

namespace SimpleInputNamespace
{
    internal static class NamespaceMarker
    {
    }
}

namespace Michsky.UI.ModernUIPack
{
    internal static class NamespaceMarker
    {
    }
}

namespace TMPro
{
    internal static class NamespaceMarker
    {
    }
}
