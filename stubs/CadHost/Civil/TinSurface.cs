// Stand-in of the civil TinSurface object.
// Its triangles are the drawing file's: vertices (x,y,z) and triangles by the indexes of their vertices.
// Elevations are interpolated linearly in the triangle that holds the point.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface : Surface
    {
        internal readonly List<Point3d> TinVertices = new List<Point3d>();
        internal readonly List<int[]> Triangles = new List<int[]>();

        internal readonly List<SurfaceOperation> OperationList = new List<SurfaceOperation>();

        /// <summary>What the surface is built from, in order.</summary>
        public SurfaceOperationCollection Operations => new SurfaceOperationCollection(OperationList);

        /// <summary>Rebuilds the surface from its operations. The stand-in has no surface engine: it keeps its
        /// triangles and records that it is up to date; the surfaces that paste it are then out of date.</summary>
        public void Rebuild()
        {
            IsOutOfDate = false;
            foreach (var s in Database.ObjectsOf<TinSurface>().Where(s => s.OperationList.OfType<SurfaceOperationPasteSurface>().Any(o => o.SurfaceId == ObjectId)))
                s.IsOutOfDate = true;
        }

        public override double FindElevationAtXY(double x, double y)
        {
            foreach (var t in Triangles)
            {
                var z = ElevationIn(t, x, y);
                if (z.HasValue) return z.Value;
            }
            throw new Exception(ErrorStatus.InvalidInput, "The point is not on the surface.");
        }

        /// <summary>The elevation in one triangle by barycentric weights, or null outside it.</summary>
        private double? ElevationIn(int[] t, double x, double y)
        {
            Point3d a = TinVertices[t[0]], b = TinVertices[t[1]], c = TinVertices[t[2]];
            var det = (b.Y - c.Y) * (a.X - c.X) + (c.X - b.X) * (a.Y - c.Y);
            if (Math.Abs(det) < 1e-12) return null;
            var wa = ((b.Y - c.Y) * (x - c.X) + (c.X - b.X) * (y - c.Y)) / det;
            var wb = ((c.Y - a.Y) * (x - c.X) + (a.X - c.X) * (y - c.Y)) / det;
            var wc = 1 - wa - wb;
            const double eps = -1e-9;
            if (wa < eps || wb < eps || wc < eps) return null;
            return wa * a.Z + wb * b.Z + wc * c.Z;
        }

        /// <summary>The surface's points along a line: where it enters and leaves the surface and where it crosses triangle edges.</summary>
        public Point3dCollection SampleElevations(Point3d start, Point3d end)
        {
            var d = end - start;
            var along = new List<double> { 0, 1 };
            foreach (var t in Triangles)
                for (int k = 0; k < 3; k++)
                {
                    Point3d p = TinVertices[t[k]], q = TinVertices[t[(k + 1) % 3]];
                    var e = q - p;
                    var den = d.X * e.Y - d.Y * e.X;
                    if (Math.Abs(den) < 1e-12) continue;
                    var s = ((p.X - start.X) * e.Y - (p.Y - start.Y) * e.X) / den;
                    var u = ((p.X - start.X) * d.Y - (p.Y - start.Y) * d.X) / den;
                    if (s >= 0 && s <= 1 && u >= -1e-9 && u <= 1 + 1e-9) along.Add(s);
                }
            var points = new Point3dCollection();
            foreach (var s in along.OrderBy(s => s))
            {
                if (points.Count > 0 && Math.Abs(s * d.Length - (points[points.Count - 1] - start).Length) < 1e-9) continue;
                var x = start.X + d.X * s;
                var y = start.Y + d.Y * s;
                var z = Triangles.Select(t => ElevationIn(t, x, y)).FirstOrDefault(v => v.HasValue);
                if (z.HasValue) points.Add(new Point3d(x, y, z.Value));
            }
            return points;
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            TinVertices.Clear();
            Triangles.Clear();
            foreach (var v in e.Elements("Vertex")) TinVertices.Add((Point3d)DrawingFile.Parse(typeof(Point3d), (string)v.Attribute("Location"), resolve));
            foreach (var t in e.Elements("Triangle"))
                Triangles.Add(((string)t.Attribute("Vertices")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray());
            OperationList.Clear();
            foreach (var o in e.Elements("Operation")) OperationList.Add(SurfaceOperation.Read(o, resolve));
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var v in TinVertices) e.Add(new XElement("Vertex", new XAttribute("Location", DrawingFile.Format(v))));
            foreach (var t in Triangles) e.Add(new XElement("Triangle", new XAttribute("Vertices", string.Join(" ", t))));
            foreach (var o in OperationList) e.Add(o.Write());
        }
    }
}
