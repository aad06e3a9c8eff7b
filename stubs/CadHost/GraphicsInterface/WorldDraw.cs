// Stand-in of the CAD host's graphics interface: what an object draws as the drawing is regenerated.
// The stand-in has no screen: the geometry keeps what is drawn (texts, lines, filled outlines), so
// that the start and the tests can see it.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public partial class WorldDraw
    {
        internal WorldDraw() { }
        public WorldGeometry Geometry { get; } = new WorldGeometry();
    }

    public partial class WorldGeometry
    {
        internal readonly List<(string text, Point3d position, Vector3d direction, double height)> Texts = new List<(string, Point3d, Vector3d, double)>();
        internal readonly List<(Point3d from, Point3d to)> Lines = new List<(Point3d, Point3d)>();
        internal readonly List<Point3dCollection> Polygons = new List<Point3dCollection>();

        /// <summary>A line of text from the position along the direction, in the plane of the normal.</summary>
        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message)
        {
            Texts.Add((message, position, direction, height));
            return true;
        }

        public bool WorldLine(Point3d startPoint, Point3d endPoint)
        {
            Lines.Add((startPoint, endPoint));
            return true;
        }

        /// <summary>A filled outline.</summary>
        public bool Polygon(Point3dCollection points)
        {
            Polygons.Add(points);
            return true;
        }
    }
}
