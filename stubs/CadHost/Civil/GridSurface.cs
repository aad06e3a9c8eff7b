// Stand-in of the civil GridSurface object.
// Its elevations are the drawing file's rows of a regular grid (row 0 at Origin, rows northward, columns
// eastward, Spacing apart), interpolated bilinearly in the grid cell that holds the point.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class GridSurface : Surface
    {
        internal readonly List<double[]> Rows = new List<double[]>();
        public Point2d Origin { get; set; }
        public double Spacing { get; set; } = 1;

        public override double FindElevationAtXY(double x, double y)
        {
            double u = (x - Origin.X) / Spacing, v = (y - Origin.Y) / Spacing;
            int rows = Rows.Count, columns = rows == 0 ? 0 : Rows[0].Length;
            if (rows < 2 || columns < 2 || u < -1e-9 || v < -1e-9 || u > columns - 1 + 1e-9 || v > rows - 1 + 1e-9)
                throw new Exception(ErrorStatus.InvalidInput, "The point is not on the surface.");
            int i = Math.Max(0, Math.Min((int)Math.Floor(v), rows - 2)), j = Math.Max(0, Math.Min((int)Math.Floor(u), columns - 2));
            double fu = u - j, fv = v - i;
            return (Rows[i][j] * (1 - fu) + Rows[i][j + 1] * fu) * (1 - fv) + (Rows[i + 1][j] * (1 - fu) + Rows[i + 1][j + 1] * fu) * fv;
        }

        /// <summary>The surface's points along a line, one each grid spacing, where the surface reaches.</summary>
        public Point3dCollection SampleElevations(Point3d start, Point3d end)
        {
            var points = new Point3dCollection();
            var d = end - start;
            var steps = Math.Max(1, (int)Math.Ceiling(d.Length / Spacing));
            for (int k = 0; k <= steps; k++)
            {
                var p = start + d * ((double)k / steps);
                try { points.Add(new Point3d(p.X, p.Y, FindElevationAtXY(p.X, p.Y))); }
                catch (Exception) { }
            }
            return points;
        }

        internal override void ReadChildren(XElement e, Func<string, ObjectId> resolve)
        {
            Rows.Clear();
            foreach (var r in e.Elements("Row"))
                Rows.Add(((string)r.Attribute("Elevations")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray());
        }

        internal override void WriteChildren(XElement e)
        {
            foreach (var r in Rows) e.Add(new XElement("Row", new XAttribute("Elevations", string.Join(" ", r.Select(v => DrawingFile.Format(v))))));
        }
    }
}
