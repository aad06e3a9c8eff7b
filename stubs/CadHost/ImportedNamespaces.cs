// Stand-in: namespaces of the CAD host that plug-ins import but of which they call nothing. Each holds an
// empty marker so that the imports compile.
namespace Autodesk.AutoCAD.DatabaseServices.Filters { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.UiApplication { internal static class NamespaceMarker { } }
namespace Autodesk.AutoCAD.GraphicsSystem { internal static class NamespaceMarker { } }
namespace AeccTraverseDatabaseMgd { internal static class NamespaceMarker { } }
namespace AeccTraverseRawDataMgd { internal static class NamespaceMarker { } }
namespace AeccGeomSysMgd { internal static class NamespaceMarker { } }
namespace Autodesk.AutoCAD.Customization { internal static class NamespaceMarker { } }
namespace Autodesk.AutoCAD.LayerManager { internal static class NamespaceMarker { } }
namespace Autodesk.AutoCAD.PlottingServices { internal static class NamespaceMarker { } }
namespace Autodesk.AECC.Interop.Corridor { internal static class NamespaceMarker { } }
namespace Autodesk.AECC.Interop.UiCorridor { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.DataShortcuts { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.Land { internal static class NamespaceMarker { } }
namespace Autodesk.Civil.Runtime { internal static class NamespaceMarker { } }
