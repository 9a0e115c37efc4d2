// Namespaces the module's using lines name, of which the module uses no member.
namespace liNear.Revit.Common.Utils
{
    internal static class NamespaceAnchor { }
}

namespace liNear.Revit.Common.ConfigurationAddIn
{
    internal static class NamespaceAnchor { }
}

namespace liNear.Revit.Common.DataStorage.SharedParameters
{
    internal static class NamespaceAnchor { }
}

namespace liNear.Revit.CommonWrapper.Utils
{
    internal static class NamespaceAnchor { }
}
