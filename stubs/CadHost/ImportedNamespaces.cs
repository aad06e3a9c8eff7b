// Stand-in: namespaces of the CAD host that plug-ins import but of which they call nothing. Each holds an
// empty marker so that the imports compile.
namespace Autodesk.AutoCAD.DatabaseServices.Filters { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.DatabaseServices.Styles { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.UiApplication { internal static class NamespaceMarker { } }
