// Stand-in of the CAD host's geometry: LineSegment3d.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class LineSegment3d
    {
    }
}
