// Stand-in of the civil styles: the base of every style object (a named object of the drawing).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleBase : DBObject
    {
        public string Name { get; set; } = "";
    }

    public partial class SurfaceStyle : StyleBase
    {
    }
}
