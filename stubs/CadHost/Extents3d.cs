// Stand-in of the CAD host's extents: the box between two corners.
using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; set = true; }
        private bool set;

        /// <summary>The box that holds the given points.</summary>
        internal static Extents3d Of(params Point3d[] points) =>
            new Extents3d(new Point3d(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)), new Point3d(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));

        /// <summary>Grows to hold the other box too (a box never given corners becomes the other).</summary>
        public void AddExtents(Extents3d other)
        {
            this = set ? Of(MinPoint, MaxPoint, other.MinPoint, other.MaxPoint) : other;
        }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        /// <summary>Becomes the box that holds the transformed corners.</summary>
        public void TransformBy(Matrix3d m)
        {
            Point3d a = MinPoint, b = MaxPoint;
            var corners = new[] { a.X, b.X }.SelectMany(x => new[] { a.Y, b.Y }.SelectMany(y => new[] { a.Z, b.Z }.Select(z => new Point3d(x, y, z).TransformBy(m)))).ToList();
            MinPoint = new Point3d(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Min(p => p.Z));
            MaxPoint = new Point3d(corners.Max(p => p.X), corners.Max(p => p.Y), corners.Max(p => p.Z));
        }
    }
}
