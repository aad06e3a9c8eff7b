// Stand-in of the CAD host's geometry: LineSegment2d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class LineSegment2d
    {
    }
}
