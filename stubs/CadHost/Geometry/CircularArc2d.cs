// Stand-in of the CAD host's geometry: CircularArc2d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class CircularArc2d
    {
    }
}
