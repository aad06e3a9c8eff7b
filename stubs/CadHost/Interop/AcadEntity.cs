// Stand-in of the CAD host's COM interface of an entity: the wrapper of an object of the drawing.

namespace Autodesk.AutoCAD.Interop.Common
{
    public partial interface AcadEntity
    {
    }
}

namespace Autodesk.AutoCAD.Interop
{
    internal partial class ComEntity : Common.AcadEntity { }
}
